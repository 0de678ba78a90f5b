/*
 * A stored object's id, timestamps and change flag, with calls to accept or mark changes.
 */
namespace LANTAVAN.Server.Core
{
    using System;

    public interface IObject
    {
        string ObjectId { get; set; }
        DateTime? CreatedAt { get; }
        DateTime? UpdatedAt { get; }
        bool IsChanged { get; set; }
        void AcceptChanges();
        void NewChanges();
    }
}
