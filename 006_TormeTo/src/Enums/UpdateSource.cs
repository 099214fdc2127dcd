/*
 * Closed set of two update origins, ControlPanel with code 0 and Counter with code 1. The private
 * constructor prevents any other instance.
 */
using System;

namespace TormeTo.Enums
{
    public sealed class UpdateSource
    {
        public readonly int Code;
        public readonly string Message;

        private UpdateSource(int code, String msg)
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

        static public readonly UpdateSource
            ControlPanel = new UpdateSource(0, "ControlPanel"),
            Counter = new UpdateSource(1, "Counter");
    }
}
