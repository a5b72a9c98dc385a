/*
 * Stands in as a linkable object when only the identifiers are known: it keeps a uid and an owner
 * uid, and ObjectUid returns the same uid. It has no owner, always reports the fixed name
 * "{UnloadedReference}" and offers only the Default name format.
 */
using System;

namespace GarreTix.Common.TextRendering
{
    [Serializable()]
    public class UnloadedReference : ILinkableObject
    {
        private string uid;
        private string ownerUid;

        #region ILinkableObject Members

        public string Uid 
        { 
            get { return uid; } 
        }
        public string OwnerUid 
        { 
            get { return ownerUid; } 
        }

        /// <summary>
        /// Always null, because only the owner's uid is held and no owner object is resolved.
        /// </summary>
        public ILinkableObjectOwner ObjectOwner
        {
            get { return null; }
        }

        public string ObjectUid
        {
            get { return this.uid; }
        }

        #endregion

        public UnloadedReference(string uid, string ownerUid)
        {
            this.uid = uid;
            this.ownerUid = ownerUid;
        }

        public string GetName(LinkableObjectNameFormat format)
        {
            return "{UnloadedReference}";
        }

        public LinkableObjectNameFormat[] GetFormats()
        {
            return new LinkableObjectNameFormat[] { LinkableObjectNameFormat.Default };
        }
    }
}
