/*
 * Holds a table id with an error code and message from a callback.
 */
using System;

namespace BririBex
{
    public class RALREVANTakeInCallBackInfo
    {
        public Int32 tableId;
        public Int32 errorCode;
        public String errorInfo;
    }
}
