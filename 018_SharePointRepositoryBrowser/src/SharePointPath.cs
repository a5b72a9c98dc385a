/*
 * Identifies a location as either a list, by GUID string, or an item, by server-relative URL,
 * together with a display name.
 */
using System;
using System.Collections.Generic;

using ThirdPartyRepositoryBrowser.Core;

namespace SharePointRepositoryBrowser
{
public enum SharePointPathType
{
    List,
    Item
    
}
public class SharePointPath : IRepositoryPath
{
    public string Id { get; set; }

    public string DisplayName { get; set; }
    
    /// <summary>
    /// Delegates to the given browser, which decides by Type.
    /// </summary>
    public IRepositoryPath GetParentFolder(IRepositoryBrowser context)
    {
        return context.GetParentFolder(this);
    }

    public SharePointPathType Type
    {
        get { return type; }
        set { type = value; }
    }

    private SharePointPathType type = SharePointPathType.Item;
    
    public SharePointPath( SharePointPathType type, string pathId, string name )
    {
        this.type = type;
        this.Id = pathId;
        this.DisplayName = name;
    }
    
    /// <summary>
    /// Returns the display name, which string concatenation also uses, as in
    /// SharePointClient.Rename.
    /// </summary>
    public override string ToString()
    {
        return DisplayName;
    }

}
}
