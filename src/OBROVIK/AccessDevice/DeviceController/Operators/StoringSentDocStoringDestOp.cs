/*
 * Integer operator for property 6752 whose raw values map to labels: 0 is none, 2 is an SMB
 * folder, 4 is an FTP folder and 8 is e-mail. These match the SMB, FTP and EMAIL bits of the
 * target-job-type operator. GetProperty only defers to the base.
 */
using System.Collections.Generic;

using OBROVIK.AccessDevice.DeviceController.Operators;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocStoringDestOp : TemplateIntOp
    {
        public StoringSentDocStoringDestOp()
            : base(6752, "kmStoreSendingOriginalImageStoreMethod", 0)
        {

            Dictionary<int, string> valuesTable = new Dictionary<int,string>();
            valuesTable.Add(0, "None");
            valuesTable.Add(2, "Folder(SMB)");
            valuesTable.Add(4, "Folder(FTP)");
            valuesTable.Add(8, "E-mail");

            setValuesTable(valuesTable);
        }

        public override RequestResult GetProperty(object idparam)
        {
            return base.GetProperty(idparam);
        }

    }
}
