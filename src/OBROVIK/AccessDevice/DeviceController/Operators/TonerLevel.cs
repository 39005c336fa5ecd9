/*
 * Integer operator for property 5150, bound to the LowTonerDetectLimit object with argument 1;
 * GetProperty only defers to the base.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class TonerLevel : TemplateIntOp
    {
        public TonerLevel()
            : base(5150, "LowTonerDetectLimit", 1)
        {

        }

        public override RequestResult GetProperty(object idparam)
        {
            return base.GetProperty(idparam);
        }               
    }
}
