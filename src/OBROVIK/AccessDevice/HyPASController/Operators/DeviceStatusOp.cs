/*
 * Queries three values through BaseOperator's get-next helpers and reduces them to a single status
 * string. Detected error-state bits take precedence over device status, which takes precedence
 * over printer status. When none of them applies, the status is Ready.
 */
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.HyPASController.Operators
{
    internal class DeviceStatusOp : BaseOperator
    {
        internal const string STATUS_PAPER_JAM = "Paper Jam";
        internal const string STATUS_COVER_OPEN = "Cover Open";
        internal const string STATUS_ADD_TONER = "Add Toner";
        internal const string STATUS_ADD_PAPER = "Add Paper";
        internal const string STATUS_OFFLINE = "Offline";
        internal const string STATUS_NEEDS_ATTENTION = "Needs Attention";
        internal const string STATUS_LOW_TONER = "Low Toner";
        internal const string STATUS_LOW_PAPER = "Low Paper";
        internal const string STATUS_UNKNOWN = "Unknown";
        internal const string STATUS_READY = "Ready";
        internal const string STATUS_PRINTING = "Printing";
        internal const string STATUS_NOT_CONNECTED = "Not Connected";

        public DeviceStatusOp(IDictionary<string, string> mibDictionary) : base(mibDictionary) { }

        public string GetStatus()
        {
            // The error state is read with the HEX variant and the other two values as plain
            // integers.
            int detectedErrorState = SendGetNextIntMessageHEX(PRINTER_DETECTED_ERROR_STATE);
            int printerStatus = this.SendGetNextIntMessage(PRINTER_STATUS);

            int deviceStatus = this.SendGetNextIntMessage(DEVICE_STATUS);

            // The cast to sbyte keeps only the low byte of printerStatus, so 260 becomes 4 and
            // reads as Printing.
            return GetStatusString(detectedErrorState, (sbyte)printerStatus, deviceStatus);
        }

        private static string GetStatusString(int detectedErrorState, sbyte printerStatus, int deviceStatus)
        {
            string status;
            // An error state of 0 or -1 skips the bit tests. Bits are checked in a fixed priority,
            // not numeric order: 4 jam, 8 cover, 16 toner, 64 paper, 1 attention, 32 low toner,
            // 128 low paper, 2 offline. For example, 0x24 reports Paper Jam, and 256, which sets
            // none of these bits, falls to Needs Attention.
            if (detectedErrorState != -1 && detectedErrorState != 0)
            {
                if ((detectedErrorState & 4) > 0)
                {
                    status = STATUS_PAPER_JAM;
                }
                else if ((detectedErrorState & 8) > 0)
                {
                    status = STATUS_COVER_OPEN;
                }
                else if ((detectedErrorState & 16) > 0)
                {
                    status = STATUS_ADD_TONER;
                }
                else if ((detectedErrorState & 64) > 0)
                {
                    status = STATUS_ADD_PAPER;
                }
                else if ((detectedErrorState & 1) > 0)
                {
                    status = STATUS_NEEDS_ATTENTION;
                }
                else if ((detectedErrorState & 32) > 0)
                {
                    status = STATUS_LOW_TONER;
                }
                else if ((detectedErrorState & 128) > 0)
                {
                    status = STATUS_LOW_PAPER;
                }
                else if ((detectedErrorState & 2) > 0)
                {
                    status = STATUS_OFFLINE;
                }
                else
                {
                    status = STATUS_NEEDS_ATTENTION;
                }
            }
            else if (deviceStatus == 5)
            {
                status = STATUS_NEEDS_ATTENTION;
            }
            else if (printerStatus == 4)
            {
                status = STATUS_PRINTING;
            }
            else
            {
                status = STATUS_READY;
            }
            return status;
        }
    }
}
