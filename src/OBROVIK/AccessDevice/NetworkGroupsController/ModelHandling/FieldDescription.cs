/*
 * Holds a field's length and character set; Clone returns a shallow memberwise copy.
 */
namespace OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling
{
    public sealed class FieldDescription
    {
        public int Length { get; set; }
        public string CharacterSet { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
