/*
 * Holds only an object's uid and its owner's uid as a linkable, identifiable item. It exposes no
 * owner object, and it gives the same fixed name for every format. The Serializable attribute lets
 * both uid fields persist through .NET serialization.
 */
using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.TextRendering
{
    [Serializable]
    public class UnloadedReference :
        ILinkableObject, IIdentifiable
    {
        private string uid, ownerUid;

        public string Uid
        {
            get { return this.uid; }
        }

        public string OwnerUid
        {
            get { return this.ownerUid; }
        }

        public ILinkableObjectOwner ObjectOwner
        {
            // This is always null, so callers have only OwnerUid to find the owner.
            get { return null; }
        }

        public UnloadedReference(string uid, string ownerUid)
        {
            this.uid = uid;
            this.ownerUid = ownerUid;
        }

        public string GetName(LinkableObjectNameFormat format)
        {
            return "{UnloadedReference}";
        }

        /// <summary>
        /// Default is the only format offered, although GetName ignores the format it is given.
        /// </summary>
        public LinkableObjectNameFormat[] GetFormats()
        {
            return new LinkableObjectNameFormat[] {
                LinkableObjectNameFormat.Default
            };
        }
    }
}
