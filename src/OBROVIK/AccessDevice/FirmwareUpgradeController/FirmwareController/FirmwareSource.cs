using System.IO;
using System;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    internal abstract class FirmwareSource
    {
        /// <summary>
        /// Called to read firmware data from the implementation source.
        /// </summary>
        /// <returns></returns>
        public abstract Firmware ObtainFirmware();
        public abstract Firmware ObtainFirmwareDetails(Firmware firmwareInfo);


        /// <summary>
        /// This method is called to create the source from which the firmware
        /// is read and converted into the 'Firmware' class instance.
        /// </summary>
        /// <param name="source">Firmware source information</param>
        /// <returns>Firmware source for the given location</returns>
        public static FirmwareSource Create(UpgradeSource source)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            // use the URL / file system path as indicator of the location, the references
            // to the firmware should always be absolute, not only for local storage because
            // the service may return different current working directory
            if (source.Location.StartsWith("http:") || source.Location.StartsWith("https:"))
                return new HttpFirmwareSource(source.Location, source.Username, source.Password);

            return new LocalFirmwareSource(source.Location);
        }
    }

    internal class LocalFirmwareSource : FirmwareSource
    {
        private readonly FileInfo fileInfo;

        internal LocalFirmwareSource(string path)
        {
            this.fileInfo = new FileInfo(path);
        }

        /// <summary>
        /// Read the specified firmware file and convert this into an object format that
        /// is usable by the firmware upgrader.
        /// If the firmware file does not contains any known model that is recognized by the
        /// firmware upgrader, the 'Parse' below will return the cooresponding firmware file 
        /// status;otherwise a Firmware object containing version, model info will be returned.
        /// </summary>
        /// <returns></returns>
        public override Firmware ObtainFirmware()
        {
            var firmware = new Firmware();

            // FileInfo caches Exists, so a file removed after construction can still fail later,
            // at OpenRead.
            if (!fileInfo.Exists)
            {
                firmware.Status = FirmwareStatus.FileDoesNotExist;
                return firmware;
            }

            firmware.FirmwareFileInfoName = fileInfo.Name;
            firmware.FirmwareFileInfoFullName = fileInfo.FullName;

            byte[] data;
            var buf = new byte[32768];
            // OpenRead sits outside the try block, so an open failure throws instead of returning
            // InputStreamError.
            var fs = fileInfo.OpenRead();
            try
            {
                using (var ms = new MemoryStream())
                {
                    while (true)
                    {
                        // Reads in 32 KB chunks until Read returns 0, and buffers the whole file
                        // in memory.
                        var n = fs.Read(buf, 0, buf.Length);
                        if (n <= 0)
                        {
                            data = ms.ToArray();
                            break;
                        }
                        else
                            ms.Write(buf, 0, n);
                    }
                }
            }
            catch (Exception)
            {
                data = null;
            }
            finally
            {
                fs.Dispose();
            }

            // Reading the file failed
            if (data == null)
            {
                firmware = new Firmware();
                firmware.Status = FirmwareStatus.InputStreamError;
                return firmware;
            }

            // Parse can return null, for example for a large file with no recognised header.
            // Callers must handle a null firmware.
            firmware = Firmware.Parse(data, fileInfo);
            if (firmware != null)
            {
                firmware.FirmwareFileInfoName = fileInfo.Name;
                firmware.FirmwareFileInfoFullName = fileInfo.FullName;
            }
            return firmware;
        }

        public override Firmware ObtainFirmwareDetails(Firmware firmwareInfo)
        {
            var firmware = new Firmware(); // set initiall status to 'FileDoesNotExist'

            if (!fileInfo.Exists)
            {
                firmware.Status = FirmwareStatus.FileDoesNotExist;
                return firmware;
            }

            firmware.FirmwareFileInfoName = fileInfo.Name;
            firmware.FirmwareFileInfoFullName = fileInfo.FullName;


            byte[] data;
            var buf = new byte[32768];
            var fs = fileInfo.OpenRead();
            try
            {
                using (var ms = new MemoryStream())
                {
                    while (true)
                    {
                        var n = fs.Read(buf, 0, buf.Length);
                        if (n <= 0)
                        {
                            data = ms.ToArray();
                            break;
                        }
                        else
                            ms.Write(buf, 0, n);
                    }
                }
            }
            catch (Exception)
            {
                data = null;
            }
            finally
            {
                fs.Dispose();
            }

            // Reading the file failed
            if (data == null)
            {
                firmware = new Firmware();
                firmware.Status = FirmwareStatus.InputStreamError;
                return firmware;
            }

            firmware = Firmware.ParseDetails(data, fileInfo, firmwareInfo);
            if (firmware != null)
            {
                firmware.FirmwareFileInfoName = fileInfo.Name;
                firmware.FirmwareFileInfoFullName = fileInfo.FullName;
            }
            return firmware;
        }
    }

    internal class HttpFirmwareSource : FirmwareSource
    {
        private readonly string url;
        private readonly string userName;
        private readonly string password;

        internal HttpFirmwareSource(string url)
        {
            this.url = url;
        }

        internal HttpFirmwareSource(string url, string userName, string password)
            : this(url)
        {
            this.userName = userName;
            this.password = password;
        }

        public override Firmware ObtainFirmware()
        {
            throw new NotSupportedException(url + userName);
        }
        public override Firmware ObtainFirmwareDetails(Firmware firmwareInfo)
        {
            throw new NotSupportedException(url + userName);
        }
    }
}
