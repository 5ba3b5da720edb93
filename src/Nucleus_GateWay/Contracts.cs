using System.Collections.Generic;

// What the application's web API takes and answers (JSON); stubs/Gateway compiles this file too.
namespace Nucleus_GateWay.CheckList
{
    public class ChecklistTransactionRequest
    {
        public string Token { get; set; }
        public List<ChecklistTransaction> checklistTransaction { get; set; }
    }

    public class ChecklistTransaction
    {
        public int PROCESS_ID { get; set; }
        public ChecklistTransactionHeader checklistTransactionHeader { get; set; }
        public List<ChecklistTransactionDetail> checklistTransactionDetails { get; set; }
    }

    /// <summary>OPERATION_ID 1 update an active checklist, 5 assign a checklist by hand, 6 unassign it.</summary>
    public class ChecklistTransactionHeader
    {
        public int OPERATION_ID { get; set; }
        public int CHECKLIST_TRIGGER_ID { get; set; }
        public int CHECKLIST_ID { get; set; }
        public int CHECKLIST_ASSIGN_ID { get; set; }
        public int OBJECT_TYPE { get; set; }
        public int OBJECT_ID { get; set; }
    }

    /// <summary>OPERATION_ID 12 add, 13 rename, 14 remove a manual checkpoint; 16 store an item's status and remarks.</summary>
    public class ChecklistTransactionDetail
    {
        public int OPERATION_ID { get; set; }
        public int CHECKLIST_TRIGGER_ID { get; set; }
        public int CHECKLIST_ITEM_ID { get; set; }
        public int PARENT_ITEM_ID { get; set; }
        public int CHECKLIST_ASSIGN_ID { get; set; }
        public int ITEM_STATUS { get; set; }
        public string ITEM_REMARKS { get; set; }
        public string MANUAL_ITEM_DESCRIPTION { get; set; }
    }

    public class ChecklistClosureRequest
    {
        public string Token { get; set; }
        public List<ChecklistClosureDetail> checklistClosureDetails { get; set; }
    }

    public class ChecklistClosureDetail
    {
        public int PROCESS_ID { get; set; }
        public int CHECKLIST_TRIGGER_ID { get; set; }
    }
}

namespace Nucleus_GateWay.Utilities
{
    /// <summary>Token "": the token was not known and nothing was processed.</summary>
    public class ProcessResponse
    {
        public string Token { get; set; }
        public List<ProcessDetail> ProcessDetails { get; set; }
        public object ObjectInfo { get; set; }
    }

    /// <summary>ProcessStatus 1 done, 0 failed (ErrorDetails say why).</summary>
    public class ProcessDetail
    {
        public int PROCESS_ID { get; set; }
        public int ProcessStatus { get; set; }
        public List<ErrorDetail> ErrorDetails { get; set; }
    }

    public class ErrorDetail
    {
        public string ErrorMsg { get; set; }
    }
}
