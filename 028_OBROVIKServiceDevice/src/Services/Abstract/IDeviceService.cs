using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Service.Device.Services.Abstract
{
    public interface IDeviceService
    {
        Task<IEnumerable<DeviceBaseInfoLight>> GetDeviceBaseInfoLight(int viewId);
    }
}
