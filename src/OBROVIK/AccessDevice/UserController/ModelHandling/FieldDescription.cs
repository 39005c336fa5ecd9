namespace OBROVIK.AccessDevice.UserController.ModelHandling
{
    /// <summary>
    /// Limits of one user field from UserModelGroup.xml: len, chars and jckchars.
    /// </summary>
    public class FieldDescription
    {
        public int Length { get; set; }
        public string CharacterSet { get; set; }
        public string JapChKorCharacterSet { get; set; }
    }
}
