using System;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Flags enum: each base generation has its own bit, so combined masks can be tested with
    /// HasFlag or bitwise AND.
    /// </summary>
    [Flags]
    public enum DeviceGeneration
    {
        Unknown = 0,
        SF = 0x1,
        WC1 = 0x2,   //Wc1 vs Wc2 - Different generations
        WC2Falcon3 = 0x4,
        WC2Stratos = 0x8,
        WC3Cassiopeia = 0x10,
        WC3Saturn = 0x20,
        /// <summary>
        /// WC2 = 0x4 | 0x8 = 0xC; a device flagged WC2Stratos alone still matches a test against
        /// WC2 using AND.
        /// </summary>
        WC2 = WC2Falcon3 | WC2Stratos,
        WC3 = WC3Cassiopeia | WC3Saturn,
        RICOH = 0x40,
        GDI2 = 0x80,
        GDI3 = 0x100,
        Fox = 0x200,
        Neo = 0x400,
        Pegasus = 0x800,
        /// <summary>
        /// All = 0xFFF, twelve bits; a new generation bit must be added here too.
        /// </summary>
        All = SF | WC1 | WC2Falcon3 | WC2Stratos | WC3Cassiopeia | WC3Saturn | RICOH | GDI2 | GDI3 | Fox | Neo | Pegasus,
        /// <summary>
        /// The firmware upgrade service's name of the generation whose firmware is not upgraded (the
        /// device filters' firmware upgrade check excludes Pegasus alone).
        /// </summary>
        Arnold = Pegasus,
    }
}
