/*
 * Immutable description of one firmware entry: a key, the models it applies to and six further
 * text attributes, all set once through an internal constructor and exposed as get-only
 * properties.
 */
using System;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling
{
    public class FirmwareItem
    {

        /// <summary>
        /// Internal, so only code in this assembly can build items; every value, including the
        /// models array reference, is stored as passed, without checks.
        /// </summary>
        internal FirmwareItem(
            string key, 
            string[] models, 
            string type, 
            string category,
            string compLogic, 
            string codename,
            string resetVersion,
            string optional
            )
        {
            Key = key;
            Models = models;
            Type = type;
            Category = category;
            CompLogic = compLogic;
            Codename = codename;
            ResetVersion = resetVersion;
            Optional = optional;
        }

        public string Key { get; }
        public string[] Models { get; }
        public string Type { get; }
        public string Category { get; }
        public string CompLogic { get; }
        public string Codename { get; }
        public string ResetVersion { get; }
        public string Optional { get; }
    }
}
