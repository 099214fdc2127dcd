/*
 * Closed set of schedule actions as code and message pairs. The private constructor means
 * ADD_SCHEDULE (1) and DELETE_SCHEDULE (2) are the only instances.
 */
using System;

namespace TormeTo.Enums
{
    public sealed class Action
    {
        public readonly int Code;
        public readonly string Message;

        private Action(int code, String msg)
        {
            Code = code;
            Message = msg;
        }

        public string GetMessage()
        {
            return Message;
        }

        public int GetCode()
        {
            return Code;
        }

        static public readonly Action
            ADD_SCHEDULE = new Action(1, "Add Schedule"),
            DELETE_SCHEDULE = new Action(2, "Delete Schedule");
    }
}
