/*
 * Reports, for each input tray, the media types it accepts. The base read of property 5423 gives
 * one string per tray, whose bytes are codes looked up in MediaNameOp.TypeValues. If that read
 * fails, each tray instead gets one of four UI parameter lists, chosen by its name. Either way, a
 * "dic" entry in idparam turns each tray's entry from a list of names into a dictionary keyed by
 * number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class InputTrayMediaMatrixOp : TemplateStringArrayOp
    {
        /// <summary>
        /// Output logger.
        /// </summary>
        private static readonly ILogger<InputTrayMediaMatrixOp> logger = Logger.Create<InputTrayMediaMatrixOp>();

        /// <summary>
        /// Only whether idparam holds a non-null value under this key matters, and idparam is then
        /// read as a Hashtable.
        /// </summary>
        public const string PARAM_DIC = "dic";

        public InputTrayMediaMatrixOp() : base(5423, "kcprtInputMediaTypeMatrix", 1)
        {
            this.AllowSet = false;
        }

        /// <summary>
        /// casListOp serves trays whose name starts with "Cassette", efListOp "Envelope Feeder",
        /// bfListOp "Bulk Feeder", and comListOp every other tray. They are initialised and read
        /// only when the base read fails.
        /// </summary>
        private UiSupportedParameterOp comListOp = new UiSupportedParameterOp();

        private UiSupportedParameterOp casListOp = new UiSupportedParameterOp();

        private UiSupportedParameterOp bfListOp = new UiSupportedParameterOp();

        private UiSupportedParameterOp efListOp = new UiSupportedParameterOp();

        private InputTrayNameOp inputName = new InputTrayNameOp();

        public override RequestResult GetProperty(object idparam)
        {
            RequestResult rr = base.GetProperty(idparam);
            ArrayList nr = new ArrayList();

            if (!rr.isError())
            {
                foreach (string comp2 in rr.VectorValue)
                {
                    ArrayList re = new ArrayList();
                    Dictionary<int, string> dic = new Dictionary<int, string>();
                    // Each UTF-8 byte of the returned string is one media type code. Codes absent
                    // from MediaNameOp.TypeValues are dropped. A repeated code keeps a single
                    // dictionary entry.
                    byte[] dt = Encoding.UTF8.GetBytes(comp2);

                    StringBuilder sb = new StringBuilder("InputTrayMediaMatrixOp.GetProperty(): byteIndex:", 100);

                    foreach (byte d in dt)
                    {
                        sb.Append(Environment.NewLine);

                        try
                        {

                            if (MediaNameOp.TypeValues.ContainsKey((int)d))
                            {
                                sb.Append((int)d).Append(" gotFromDictionary: ").Append(MediaNameOp.TypeValues[(int)d]);
                            }
                            else
                            {
                                sb.Append((int)d).Append(" dont have value from Dictionary");
                            }
                        }
                        catch
                        {
                            //ignore these exception
                        }

                        // In list form every recognised byte adds a name, so repeats remain.
                        // Example: known codes 1, 2, 1 give three names but two dictionary keys.
                        // Here the dictionary keys are the media codes themselves.
                        if (MediaNameOp.TypeValues.ContainsKey((int)d))
                        {
                            re.Add(MediaNameOp.TypeValues[(int)d]);
                            dic[(int)d] = MediaNameOp.TypeValues[(int)d];
                        }
                    }

                    if (idparam != null && (idparam as Hashtable)[PARAM_DIC] != null)
                    {
                        nr.Add(dic);
                    }
                    else
                    {
                        nr.Add(re);
                    }
                }
            }
            else
            {
                // Fallback: each tray's name picks its UI list, and the result keeps the tray
                // order of the name reply.
                casListOp.init(this.modelName, 2104337);

                bfListOp.init(this.modelName, 2104338);

                efListOp.init(this.modelName, 2104336);

                comListOp.init(this.modelName, 2104168);

                inputName.init(this.modelName, 5422);
                // The tray-name operator shares this operator's target and adaptor for its query.
                inputName.SetTarget(this.GetTarget());
                inputName.SetAdaptor(this.adaptor);
                RequestResult names = this.inputName.GetProperty(idparam);

                RequestResult cas = casListOp.GetProperty(idparam);
                RequestResult bf = bfListOp.GetProperty(idparam);
                RequestResult ef = efListOp.GetProperty(idparam);
                RequestResult com = comListOp.GetProperty(idparam);

                if (!names.isError())
                {
                    foreach (string trayName in names.VectorValue)
                    {
                        ArrayList listV = GetSpecialList(trayName, cas, ef, bf, com);

                        if (idparam != null && (idparam as Hashtable)[PARAM_DIC] != null)
                        {
                            nr.Add(convert(listV));
                        }
                        else
                        {
                            nr.Add(listV);
                        }

                    }
                }
                else
                {
                    // Without tray names, ten entries are produced, each the cassette list.
                    for (int i = 0; i < 10; i++)
                    {
                        if (idparam != null && (idparam as Hashtable)[PARAM_DIC] != null)
                        {
                            nr.Add(convert(cas.VectorValue));
                        }
                        else
                        {
                            nr.Add(cas.VectorValue);
                        }
                    }
                }
            }

            rr = new RequestResult(nr);
            return rr;
        }

        /// <summary>
        /// Keys start at 1 in list order, so [a, b] gives {1: a, 2: b}, each name case-adjusted by
        /// MakeFirsUpperNexLower. A null list gives an empty dictionary. Unlike the success path,
        /// the keys are positions, not media codes.
        /// </summary>
        private Dictionary<int, string> convert(ArrayList list)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();

            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    dic[i + 1] = OperatorUtils.MakeFirsUpperNexLower((string)list[i]);
                }
            }

            return dic;
        }
        /// <summary>
        /// "Cassette" must open the name and is matched case-sensitively, while the two feeder
        /// names must match in full, ignoring case. Example: "Cassette 2" takes the cassette list,
        /// "bulk feeder" the bulk list, and "MP Tray" the comLists one.
        /// </summary>
        private ArrayList GetSpecialList(string trayName, RequestResult casLists, RequestResult efLists, RequestResult bfLists, RequestResult comLists)
        {
            ArrayList ar = null;
            if (trayName.IndexOf("Cassette") == 0)
            {
                ar = casLists.VectorValue;
            }
            else if (String.Compare(trayName, "Envelope Feeder", true) == 0)
            {
                ar = efLists.VectorValue;
            }
            else if (String.Compare(trayName, "Bulk Feeder", true) == 0)
            {
                ar = bfLists.VectorValue;
            }
            else
            {
                ar = comLists.VectorValue;
            }

            return ar;
        }

    }
}
