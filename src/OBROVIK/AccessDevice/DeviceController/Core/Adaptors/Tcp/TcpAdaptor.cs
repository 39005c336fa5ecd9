using System;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Text;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp
{

    /// <summary>
    /// Adaptor for for using Tcp/IP to communicate with DI
    /// </summary>
    public class TcpAdaptor : Adaptor, ITcpAdaptor
    {
        private static readonly ILogger<TcpAdaptor> logger = Logger.Create<TcpAdaptor>();
        /// <summary>
        /// Instance socket attribute of TcpClient type.
        /// </summary>
        private TcpClient socket;

        /// <summary>
        /// Instance iput stream atribure from connection stream.
        /// </summary>
        private Stream inputStream;
        
        /// <summary>
        /// Instance output stream atribure from connection stream.
        /// </summary>
        private StreamWriter outputStream;

        /// <summary>
        /// Instance atribute for Target class.
        /// </summary>
        private TcpTarget target;

        /// <summary>
        /// Tcp/IP target settings.
        /// After successfull connection will be able to access its propreties for socket.
        /// </summary>
        public TcpTarget Target
        {
            set
            {
                target = value;
            }
        }

        /// <summary>
        /// Constructor. Sets AdaptorName to "Tcp".
        /// </summary>
        public TcpAdaptor()
        {
            AdaptorName = "Tcp";
        }

        /// <summary>
        /// TCPAdaptor to connect to Tcp/IP target using session identifier and settings avaliable via
        /// DeviceController Target property.
        /// </summary>
        /// <param name="session">Sessions identifier</param>
        /// <returns>Status code for execution this command</returns>
        /// <exception cref="ArgumentException">Status code of execution connection request - ArgumentException</exception>
        /// <remarks>This command should be called after setting Protocol, Target and Feedbak event in DeviceController class</remarks>
        public int Connect(long session)
        {
            if(target == null)
            {
                throw new ArgumentException("TcpTarget cannot be null. Please set target to adaptor.");
            }

            TcpParams tcpParameters = new TcpParams(target.HostAddress, target.Port, (int) target.Timeout);
            return Connect(tcpParameters);
        }

        /// <summary>
        /// Method for connecting to Tcp/IP target
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns>Status code</returns>
        /// <exception cref="ArgumentException">Status code of execution connection request - ArgumentException</exception>
        public int Connect(TcpParams parameters)
        {
            try
            {
                if(parameters == null)
                {
                    throw new ArgumentException("TcpParameters cannot be null");
                }
                IPAddress iPAddr;
                if(IPAddress.TryParse(parameters.Address, out iPAddr))
                {
                    socket = new TcpClient(iPAddr.AddressFamily);
                }
                else
                {
                    socket = new TcpClient();
                }
                socket.ConnectAsync(parameters.Address, parameters.Port).Wait();
                socket.ReceiveTimeout = parameters.Timeout;
                socket.SendTimeout = parameters.Timeout;
                inputStream = socket.GetStream();
                outputStream = new StreamWriter(inputStream, Encoding.ASCII);

                //Default is false.  Set this to true to have buffer is flushed for every call.
                outputStream.AutoFlush = true;
            }
            catch (IOException ex)
            {
                logger.LogError("Connect(): Exception caught:", ex);
                CloseSocket();
                return (TcpData.TCP_UNKNOWNERROR);
            }
            catch (AggregateException ex)
            {
                logger.LogError("Connect(): Exception caught:", ex);
                CloseSocket();
                return (TcpData.TCP_UNKNOWNERROR);
            }

            return (TcpData.TCP_SUCCESS);

        }

        /// <summary>
        /// Reads data from the inputstream of the socket. Will wait a set amout of time for a response before giving up (60 seconds default).
        /// </summary>
        /// <returns>The response that is returned from TCP connection</returns>
        public TcpData Read()
        {
            StringBuilder results = new StringBuilder(0);
            TcpData result = new TcpData();

            if (socket != null)
            {
                bool hasData = false;
                try
                {
                    int val;

                    while ((val = inputStream.ReadByte()) != -1)
                    {
                        results.Append((char)val);
                        hasData = true;
                    }
                }
                catch (SocketException ex)
                {
                    if (!hasData)
                    {
                        logger.LogError("Read(): SocketException caught: ", ex);
                        result.ErrorStatus = TcpData.TCP_TIMEOUT;
                    }
                }
                catch (IOException ex)
                {
                    if (!hasData)
                    {
                        logger.LogError("Read(): IOException caught: ", ex);
                        CloseSocket();
                        result.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
                        return result;
                    }
                }

                result.Data = results.ToString().Trim();
            }
            else
            {
                result.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
            }
            return (result);

        }

        /// <summary>
        /// Writes the data that is passed in through the "data" string, and flushes the outputstream.
        /// </summary>
        /// <param name="data">The data to be writen out to the connection</param>
        /// <returns>The status</returns>
        public TcpData Write(string data)
        {
            TcpData resultant = new TcpData();

            if (socket != null)
            {

                try
                {
                    outputStream.WriteLine(data);
                }
                catch (SocketException ex)
                {
                    logger.LogError("Write(): SocketException caught: ", ex);
                    resultant.ErrorStatus = TcpData.TCP_TIMEOUT;
                }
                catch (IOException ex)
                {
                    logger.LogError("Write(): IOException caught: ", ex);
                    CloseSocket();
                    resultant.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
                    return resultant;
                }

            }
            else
            {
                resultant.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
            }
            return (resultant);
        }

        /// <summary>
        /// Writes the data that is passed in through the "data" string, and flushes the outputstream.
        /// </summary>
        /// <param name="data">The data to be writen out to the connection</param>
        /// <returns>The status</returns>
        public TcpData Write(byte[] data)
        {
            TcpData resultant = new TcpData();

            if (socket != null)
            {
                try
                {
                    outputStream.BaseStream.Write(data, 0, data.Length);
                }
                catch (SocketException ex)
                {
                    logger.LogError("Write(): SocketException caught: ", ex);
                    resultant.ErrorStatus = TcpData.TCP_TIMEOUT;
                }
                catch (IOException ex)
                {
                    logger.LogError("Write(): IOException caught: ", ex);
                    CloseSocket();
                    resultant.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
                    return resultant;
                }

            }
            else
            {
                resultant.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
            }
            return (resultant);
        }

        /// <summary>
        /// Virtual method for writing and/or reading from the currently open socket.
        /// </summary>
        /// <param name="data">Data that to be written to the device.</param>
        /// <returns>The resulting data from the write command</returns>
        public virtual TcpData WriteRead(string data)
        {
            StringBuilder results = new StringBuilder(0);
            string rawresults = null;
            TcpData resultant = new TcpData();
            if (socket != null)
            {
                try
                {
                    outputStream.WriteLine(data);

                    try
                    {
                        int val;

                        while ((val = inputStream.ReadByte()) != -1)
                        {
                            results.Append((char)val);
                        }

                        rawresults = results.ToString().Trim();
                    }
                    catch (SocketException ex)
                    {
                        logger.LogError("WriteRead(): SocketException caught: ", ex);
                        resultant.ErrorStatus = TcpData.TCP_TIMEOUT;
                    }
                    catch (IOException ex)
                    {
                        if (results.Length == 0)
                        {
                            logger.LogError("WriteRead(): IOException caught: ", ex);
                            resultant.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
                            CloseSocket();
                            return resultant;
                        }
                        rawresults = results.ToString().Trim();
                    }

                    resultant.Data = rawresults;
                }
                catch (SocketException ex)
                {
                    logger.LogError("WriteRead(): SocketException caught: ", ex);
                    resultant.ErrorStatus = TcpData.TCP_TIMEOUT;
                }
                catch (IOException ex)
                {
                    logger.LogError("WriteRead(): IOException caught: ", ex);
                    resultant.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
                    CloseSocket();
                    return resultant;
                }
            }
            else
            {
                resultant.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
            }
            return (resultant);
        }

        /// <summary>
        /// Sets the timeout for the connection, in milliseconds.
        /// By default it is infinity
        /// </summary>
        /// <param name="timeout">Timeout to set.</param>
        /// <remarks>Barely used as is, depends on each device.</remarks>
        public void SetTimeout(int timeout)
        {
            if (socket == null)
            {
                return;
            }
            else
            {
                socket.SendTimeout = timeout;
                socket.ReceiveTimeout = timeout;
            }
        }

        /// <summary> 
        /// Closes the connection from the TcpClient.
        /// </summary>
        public void Disconnect()
        {
            CloseSocket();
        }

        /// <summary>
        /// Closes the socket if it's open.
        /// </summary>
        private void CloseSocket()
        {
            try
            {
                if (socket != null)
                {
                    socket.Dispose();
                }
                if (inputStream != null)
                {
                    inputStream.Dispose();
                }
                if (outputStream != null)
                {
                    outputStream.Dispose();
                }
            }
            catch (IOException ex)
            {
                logger.LogError("CloseSocket(): IOException caught: ", ex);
            }

            socket = null;
            inputStream = null;
            outputStream = null;
        }

    }

}
