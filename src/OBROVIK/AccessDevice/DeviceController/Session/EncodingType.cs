namespace OBROVIK.AccessDevice.DeviceController.Session
{
    /// <summary>
    /// Encoding of a user token's access string; the values match the SOAP ENCODE_TYPE.
    /// </summary>
    public enum EncodingType
    {
        Hexadecimal,
        Base64
    }
}
