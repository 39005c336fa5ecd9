namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling
{
    /// <summary>
    /// Firmwares.xml で定義された model-group の名称を保持します。
    /// </summary>
    public class ModelGroupName
    {
        /// <summary>5thPlus A3</summary>
        public const string FifthPlusA3 = "5thPlus A3";
        /// <summary>DolphinNet</summary>
        public const string DolphinNet = "DolphinNet";
        /// <summary>DolphinNetPlus</summary>
        public const string DolphinNetPlus = "DolphinNetPlus";
        /// <summary>Cassiopeia</summary>
        public const string Cassiopeia = "Cassiopeia";
        /// <summary>Cassiopeia30</summary>
        public const string Cassiopeia30 = "Cassiopeia30";
        /// <summary>Treasure</summary>
        public const string Treasure = "Treasure";
        /// <summary>Falcon4</summary>
        public const string Falcon4 = "Falcon4";
        /// <summary>Matsuri</summary>
        public const string Matsuri = "Matsuri";
        /// <summary>Hanabi</summary>
        public const string Hanabi = "Hanabi";
        /// <summary>Mercury</summary>
        public const string Mercury = "Mercury";
        /// <summary>Venus</summary>
        public const string Venus = "Venus";
        /// <summary>Gaia</summary>
        public const string Gaia = "Gaia";
        /// <summary>Zeus</summary>
        public const string Zeus = "Zeus";
        /// <summary>Discovery30</summary>
        public const string Discovery30 = "Discovery30";
        /// <summary>Discovery35</summary>
        public const string Discovery35 = "Discovery35";
        /// <summary>6thPrinter</summary>
        public const string SixthPrinter = "6thPrinter";
        /// <summary>Jupiter</summary>
        public const string Jupiter = "Jupiter";
        /// <summary>MatsuriHyPAS</summary>
        public const string MatsuriHyPAS = "MatsuriHyPAS";
        /// <summary>HanabiHyPAS</summary>
        public const string HanabiHyPAS = "HanabiHyPAS";
        /// <summary>VenusPrinter</summary>
        public const string VenusPrinter = "VenusPrinter";
        /// <summary>Venus2</summary>
        public const string Venus2 = "Venus2";
        /// <summary>Gaia2</summary>
        public const string Gaia2 = "Gaia2";
        /// <summary>Mercury2</summary>
        public const string Mercury2 = "Mercury2";
        /// <summary>Zeus2</summary>
        public const string Zeus2 = "Zeus2";
        /// <summary>Jupiter2</summary>
        public const string Jupiter2 = "Jupiter2";
        /// <summary>Tomcat</summary>
        public const string Tomcat = "Tomcat";
        /// <summary>Polaris Basic</summary>
        public const string PolarisBasic = "Polaris Basic";
        /// <summary>Polaris HyPAS</summary>
        public const string PolarisHyPAS = "Polaris HyPAS";
        /// <summary>EDiscovery_30_35</summary>
        public const string EDiscovery3035 = "EDiscovery_30_35";
        /// <summary>EGemini_Printer</summary>
        public const string EGeminiPrinter = "EGemini_Printer";
        /// <summary>EGemini_LED</summary>
        public const string EGeminiLed = "EGemini_LED";
        /// <summary>ECassiopeia30</summary>
        public const string ECassiopeia30 = "ECassiopeia30";
        /// <summary>EDolphinNet</summary>
        public const string EDolphinNet = "EDolphinNet";
        /// <summary>ETreasure</summary>
        public const string ETreasure = "ETreasure";
        /// <summary>EGemini_HyPAS</summary>
        public const string EGeminiHyPAS = "EGemini_HyPAS";
        /// <summary>
        /// EDolphinBasic
        /// </summary>
        public const string EDolphinBasic = "EDolphinBasic";
        /// <summary>6thA3Printer</summary>
        public const string SixthA3Printer = "6thA3Printer";
        /// <summary>MebiusPRT</summary>
        public const string MebiusPrt = "MebiusPRT";
        /// <summary>MebiusMFP_Basic</summary>
        public const string MebiusMfpBasic = "MebiusMFP_Basic";
        /// <summary>MebiusMFP_HyPAS</summary>
        public const string MebiusMfpHyPAS = "MebiusMFP_HyPAS";
        /// <summary>Prius_3540</summary>
        public const string Prius3540 = "Prius_3540";
        /// <summary>Prius30</summary>
        public const string Prius30 = "Prius30";
        /// <summary>SiriusMFP_LCD</summary>
        public const string SiriusMfpLcd = "SiriusMFP_LCD";
        /// <summary>SiriusMFP_TSI</summary>
        public const string SiriusMfpTsi = "SiriusMFP_TSI";
        /// <summary>SiriusPRT</summary>
        public const string SiriusPrt = "SiriusPRT";
        /// <summary>LibraMFP_LCD</summary>
        public const string LibraMfpLcd = "LibraMFP_LCD";
        /// <summary>LibraMFP_TSI</summary>
        public const string LibraMfpTsi = "LibraMFP_TSI";
        /// <summary>LibraPRT_LED</summary>
        public const string LibraPrtLed = "LibraPRT_LED";
        /// <summary>LibraPRT_LCD</summary>
        public const string LibraPrtLcd = "LibraPRT_LCD";
        /// <summary>Tomcat2</summary>
        public const string Tomcat2 = "Tomcat2";
        /// <summary>Zeus3</summary>
        public const string Zeus3 = "Zeus3";
        /// <summary>Mercury3</summary>
        public const string Mercury3 = "Mercury3";
        /// <summary>Iris</summary>
        public const string Iris = "Iris";
        /// <summary>Iris_High</summary>
        public const string Iris_High = "Iris_High";
        /// <summary>Iris_Low</summary>
        public const string Iris_Low = "Iris_Low";
        /// <summary>Iris_Mono</summary>
        public const string Iris_Mono = "Iris_Mono";
        /// <summary>6thPlus</summary>
        public const string _6thPlus = "6thPlus";
        /// <summary>Matsuri2_High</summary>
        public const string Matsuri2_High = "Matsuri2_High";
        /// <summary>Matsuri2_Low</summary>
        public const string Matsuri2_Low = "Matsuri2_Low";
        /// <summary>Hanabi2_High</summary>
        public const string Hanabi2_High = "Hanabi2_High";
        /// <summary>Hanabi2_Low</summary>
        public const string Hanabi2_Low = "Hanabi2_Low";
        /// <summary>IrisPrinter</summary>
        public const string IrisPrinter = "IrisPrinter";
    }
}
