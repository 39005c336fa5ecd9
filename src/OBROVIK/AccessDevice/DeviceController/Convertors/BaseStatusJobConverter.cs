/*
 * Converts one position of a string array between device enum names and user-facing labels.
 * Initialize must run first: it calls the subclass's GetValuesArray and fills one dictionary from
 * enum name to label and another from label to enum name. Vo2Ui and Ui2Vo then each read only the
 * element at the index given to the constructor. Each returns an array of index+1 entries in which
 * every other slot is empty.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using OBROVIK.Utility.Common.Log;

    internal abstract class BaseStatusJobConverter : IPropertyConvertor
    {
        private readonly Dictionary<string, string> _ui2Vo = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _vo2Ui = new Dictionary<string, string>();

        /// <summary>
        /// The only array slot read or written. It also sets the length of every result to
        /// _index+1.
        /// </summary>
        private int _index;

        protected BaseStatusJobConverter(int index)
        {
            _index = index;
        }

        #region Implementation of IPropertyConvertor

        public void Initialize(List<XmlNode> convertorData, KmwsProperty kmwsProperty)
        {
            string[][] array = GetValuesArray();
            for(int i = 0; i < array.Length; i++)
            {
                string vo = array[i][0];
                string ui = array[i][1];
                // Plain assignment, so a repeated enum name or label keeps its last row rather
                // than throwing.
                _vo2Ui[vo] = ui;
                _ui2Vo[ui] = vo;
            }
        }

        protected abstract string[][] GetValuesArray();

        public object Vo2Ui(object value)
        {
            string[] array = value as string[];
            if(array == null)
            {
                return null;
            }

            // For index 2 and input ["A", "B", "JOB_NAME"], the result is an ArrayList holding "",
            // "", "Job name". An input shorter than _index+1 throws.
            string[] valuesToSet = Enumerable.Repeat(string.Empty, _index+1).ToArray();
            string vo = array[_index];
            // An enum name missing from the table becomes an empty label.
            string ui = _vo2Ui.ContainsKey(vo) ? _vo2Ui[vo] : string.Empty;
            valuesToSet[_index] = ui;

            return new ArrayList(valuesToSet);
        }

        public object Ui2Vo(object value)
        {
            IList array = value as IList;
            if(array == null)
            {
                return null;
            }
            string[] valuesToSet = Enumerable.Repeat(string.Empty, _index+1).ToArray();
            // An unknown label throws here, because the indexer is used without a ContainsKey
            // check.
            string vo = _ui2Vo[array[_index].ToString()];
            valuesToSet[_index] = vo;

            return valuesToSet;
        }

        #endregion
    }
}
