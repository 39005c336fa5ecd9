/*
 * Maps numeric utility-button indexes to button type names and back, using a table filled once
 * when the shared instance is first requested by GetInstance and reused afterwards.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    public sealed class HomeMenuUtilityButtonTypeConvertor
    {
        private static HomeMenuUtilityButtonTypeConvertor _instance;

        // key is the index of the button, value is the type of the button
        private readonly Dictionary<int, string> _map = new Dictionary<int, string>();

        private HomeMenuUtilityButtonTypeConvertor()
        {
            _map.Add(30303, "STATUS");
            _map.Add(30304, "HELP");
            _map.Add(30305, "LANGUAGE");
            _map.Add(30306, "ACCESSIBILITY");
            _map.Add(30307, "PROGRAM");
            _map.Add(30308, "DIGITAL_NOTE");
            _map.Add(30309, "SYSTEM");
            _map.Add(30310, "REFERENCE");
            // This is a second index with the name "PROGRAM". Vo2Ui gives "PROGRAM" for both 30307
            // and 30316, but Ui2Vo can return only one of them.
            _map.Add(30316, "PROGRAM");
            _map.Add(30317, "PAPER_CONFIRMATION");
            _map.Add(30318, "WIFI_DIRECT");
        }

        public static HomeMenuUtilityButtonTypeConvertor GetInstance()
        {
            return _instance ?? (_instance = new HomeMenuUtilityButtonTypeConvertor());
        }

        // Get the value for given button index
        public string Vo2Ui(int data)
        {
            if (_map.ContainsKey(data))
            {
                return _map[data];
            }

            // An unknown index throws rather than returning a default, unlike Ui2Vo, which falls
            // back to 0.
            throw new Exception($"Value was not found for device property {data}");
        }

        // Get the index (key) for the given button type
        public int Ui2Vo(string value)
        {
            // Zero is returned when no entry has the given name, including for null, because a
            // stored name never equals null.
            int returnedValue = 0;
            foreach (int key in _map.Keys)
            {
                if (_map[key].Equals(value))
                {
                    returnedValue = key;
                    break;
                }
            }
            return returnedValue;
        }
    }
}
