/*
 * Exposes the scale service as static methods that share one HTTP channel and one synchronous
 * proxy for the whole process. Callers set Host and Port, then call any operation. Each operation
 * first calls Ping, which connects on demand and, after an exception, rebuilds the connection and
 * tries once more. If Ping does not return true, the operation throws with the target URL in the
 * message; otherwise it forwards its arguments to the proxy and returns the proxy's result.
 * Disconnect drops the channel, so the next call builds a new one from the current Host and Port.
 */
namespace SELTATRO
{
    using RemObjects.SDK;

    public static class ScaleServiceClient
    {

        /// <summary>
        /// Null until Connect runs and null again after Disconnect; Connect and Disconnect check
        /// only this field to decide whether a connection exists.
        /// </summary>
        private static IpHttpClientChannel lClientChannel;
        /// <summary>
        /// Set and cleared together with lClientChannel, so it is non-null exactly when the channel
        /// is.
        /// </summary>
        private static SELTATRO.IScaleService lService;

        public static string URL
        {
            get
            {
                // The address is built on every read, but the channel copies it only in Connect.
                // With Port 8099 the address ends in :8099/bin. An unset Host formats as empty and
                // an unset Port as 0.
                return string.Format("http://{0}:{1}/bin", Host, Port);
            }
        }

        public static string Host { get; set; }
        public static int Port { get; set; }

        public static void Connect()
        {
            // Creates the channel only once; later calls do nothing, so a changed Host or Port
            // takes effect only after Disconnect.
            if (lClientChannel == null)
            {
                lClientChannel = new IpHttpClientChannel();
                lClientChannel.TargetUrl = URL;
                // Requests travel as binary messages over this channel, and the proxy stored here
                // serves every later operation.
                lService = SELTATRO.CoScaleService.Create(new BinMessage(), lClientChannel);
            }
        }

        public static void Disconnect()
        {
            // Returns at once when no channel exists, so a second call in a row does nothing.
            if (lClientChannel == null) return;
            lClientChannel.Dispose();
            lService = null;
            lClientChannel = null;
        }

        public static bool Ping()
        {
            try
            {
                SELTATRO.ScaleServiceClient.Connect();
                // If the server answers false without throwing, that false is returned directly
                // and no retry happens.
                return lService.Ping();
            }
            catch
            {
                // Any exception, including one thrown by Connect, discards the channel, so the
                // retry starts from a newly built one.
                Disconnect();

                try
                {
                    SELTATRO.ScaleServiceClient.Connect();
                    return lService.Ping();
                }
                catch
                {
                    // Returns false only when the retry also throws.
                    return false;
                }
            }
        }

        public static void ZeroScale(string scaleName)
        {
            // A false answer from the server and a failed connection both take the throwing
            // branch.
            if (SELTATRO.ScaleServiceClient.Ping())
            {
                lService.ZeroScale(scaleName);
            }
            else
            {
                // A plain System.Exception, so callers cannot tell a refused ping from a transport
                // failure by exception type.
                throw new System.Exception(string.Format("Cannot connect to server: {0}", SELTATRO.ScaleServiceClient.URL));
            }
        }

        /// <summary>
        /// Same ping-then-forward pattern, with no scale name sent.
        /// </summary>
        public static void RebootScale()
        {
            if (SELTATRO.ScaleServiceClient.Ping())
            {
                lService.Reboot();
            }
            else
            {
                throw new System.Exception(string.Format("Cannot connect to server: {0}", SELTATRO.ScaleServiceClient.URL));
            }
        }

        public static void AutoTare(string scaleName)
        {
            if (SELTATRO.ScaleServiceClient.Ping())
            {
                lService.AutoTare(scaleName);
            }
            else
            {
                throw new System.Exception(string.Format("Cannot connect to server: {0}", SELTATRO.ScaleServiceClient.URL));
            }
        }

        /// <summary>
        /// Returns the proxy's double unchanged; on a failed check it throws rather than returning
        /// a value.
        /// </summary>
        public static double GetGross(string scaleName)
        {
            if (SELTATRO.ScaleServiceClient.Ping())
            {
                return lService.GetGross(scaleName);
            }
            else
            {
                throw new System.Exception(string.Format("Cannot connect to server: {0}", SELTATRO.ScaleServiceClient.URL));
            }
        }

        public static double GetTare(string scaleName)
        {
            if (SELTATRO.ScaleServiceClient.Ping())
            {
                return lService.GetTare(scaleName);
            }
            else
            {
                throw new System.Exception(string.Format("Cannot connect to server: {0}", SELTATRO.ScaleServiceClient.URL));
            }
        }

        public static string GetUnits(string scaleName)
        {
            if (SELTATRO.ScaleServiceClient.Ping())
            {
                return lService.GetUnits(scaleName);
            }
            else
            {
                throw new System.Exception(string.Format("Cannot connect to server: {0}", SELTATRO.ScaleServiceClient.URL));
            }
        }

        /// <summary>
        /// Id is passed through unchanged as the input identifier.
        /// </summary>
        public static bool ReadInput(string Id)
        {
            if (SELTATRO.ScaleServiceClient.Ping())
            {
                return lService.ReadInput(Id);
            }
            else
            {
                throw new System.Exception(string.Format("Cannot connect to server: {0}", SELTATRO.ScaleServiceClient.URL));
            }
        }

        /// <summary>
        /// Id and State are forwarded in that order after a successful Ping.
        /// </summary>
        public static void SetOutput(string Id, bool State)
        {
            if (SELTATRO.ScaleServiceClient.Ping())
            {
                lService.SetOutput(Id, State);
            }
            else
            {
                throw new System.Exception(string.Format("Cannot connect to server: {0}", SELTATRO.ScaleServiceClient.URL));
            }
        }

        /// <summary>
        /// Tare is sent as given; no range is checked here.
        /// </summary>
        public static void SetTare(string scaleName, double Tare)
        {
            if (SELTATRO.ScaleServiceClient.Ping())
            {
                lService.SetTare(scaleName, Tare);
            }
            else
            {
                throw new System.Exception(string.Format("Cannot connect to server: {0}", SELTATRO.ScaleServiceClient.URL));
            }
        }
    }
}
