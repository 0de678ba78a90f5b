/*
 * Base for Parse-stored game objects. It adds an IsChanged flag that callers toggle by hand and
 * exposes Parse's object id and timestamps through IObject.
 */
namespace LANTAVAN.Server.Core
{
    using System;
    using Parse;

    public class ServerObject : ParseObject, IObject
    {
        public ServerObject() { }

        public bool IsChanged { get; set; }
        public void AcceptChanges() { IsChanged = false; }
        public void NewChanges() { IsChanged = true; }

        // IObject Interfaces:
        string IObject.ObjectId
        {
            get { return ObjectId; }
            set { ObjectId = value; }
        }

        DateTime? IObject.CreatedAt { get { return CreatedAt; } }
        DateTime? IObject.UpdatedAt { get { return UpdatedAt; } }
    }
}
