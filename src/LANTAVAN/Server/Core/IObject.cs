using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server.Core
{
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
