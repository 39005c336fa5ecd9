/*
 * Reads a CSV that maps printer models to OEM brand names, once, when Instance is first used, and
 * then answers lookups by model. On each line the first field is the brand and the remaining
 * non-empty fields are its models.
 */
using OBROVIK.AccessDevice.DeviceController;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace OBROVIK.AccessDevice.DeviceController
{
    internal class BrandNameHandler
    {
        /// <summary>
        /// root is the assembly's directory up to and including the last backslash. If the location
        /// has no backslash, LastIndexOf returns -1 and root is empty.
        /// </summary>
        private static string root = typeof(BrandNameHandler).GetTypeInfo().Assembly.Location.Substring(0, typeof(BrandNameHandler).GetTypeInfo().Assembly.Location.LastIndexOf('\\') + 1);
        private const string filePath = @"def\common\OemModelList.csv";

        private static BrandNameHandler instance = null;
        private static object instanceSyncObj = new object();

        public static BrandNameHandler Instance
        {
            get
            {
                // This is a double-checked lock, so concurrent first calls build only one
                // instance. If the constructor throws, instance stays null and the next call tries
                // again.
                if (instance == null)
                {
                    lock (instanceSyncObj)
                    {
                        if (instance == null)
                            instance = new BrandNameHandler();
                    }
                }

                return instance;
            }
        }

        private Dictionary<string, string> oemBrandNames = new Dictionary<string, string>();

        private BrandNameHandler()
        {
            using (StreamReader reader = new StreamReader(File.OpenRead(root + filePath)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] tokens = line.Split(',');

                    string brandname = tokens[0];

                    // model
                    for (int i = 1; i < tokens.Length; i++)
                    {
                        if (string.IsNullOrEmpty(tokens[i]))
                            continue;

                        // For example, "BrandA,M1,,M2" maps M1 and M2 to BrandA. A model listed
                        // again is overwritten, so the last brand read wins.
                        oemBrandNames[tokens[i]] = brandname;
                    }
                }
            }
        }

        public string GetOemBrandName(string model)
        {
            // An unknown model gives null. Matching is case-sensitive, and a null model throws.
            if (oemBrandNames.ContainsKey(model))
                return oemBrandNames[model];
            else
                return null;
        }
    }
}
