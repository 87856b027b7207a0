/*
 * Wraps the native spHardWareInterface.dll scanner API in static helpers. SysInit and SysExit
 * start and stop the hardware layer, and OpenScan and CloseScan power the scan head. ReadScan
 * fills a byte buffer and turns it into a trimmed barcode string, while ScanSuccess and ScanError
 * give beep or vibrate feedback. OpenScan and CloseScan report failure as a bool and keep the
 * caught exception in a shared static field that GetEx returns.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace TalnoVan
{
    public class Device
    {
        /// <summary>
        /// Holds the last exception caught by OpenScan or CloseScan. A later successful call leaves
        /// it in place, so GetEx may return an exception from an earlier attempt.
        /// </summary>
        private static Exception exObj = null;

        [DllImport("spHardWareInterface.dll")]
        public static extern int SpHardWareInit();

        [DllImport("spHardWareInterface.dll")]
        public static extern void SpHardWareDeInit();


        /// <summary>
        /// len goes in as the buffer size and is read back as the number of bytes to decode.
        /// </summary>
        [DllImport("spHardWareInterface.dll")]
        internal static extern bool SpGetSerialNumber(byte[] sernum, ref int len);
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpScanPwrOn();
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpScanPwrOff();
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpStartScan(ref byte barCode, int barLen);
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpScanReminder(int mode);

        [DllImport("spHardWareInterface.dll")]
        public static extern void SpBeeper(int mode);

        [DllImport("spHardWareInterface.dll")]
        public static extern void SpSingleVibrate();

        [DllImport("spHardWareInterface.dll")]
        public static extern void SpSetTrigger(int mode);

        /// <summary>
        /// 初始化设备接口
        /// </summary>
        /// <returns></returns>
        public static bool SysInit()
        {
            // Any nonzero result counts as failure, not only negative codes.
            if (SpHardWareInit() != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 退出系统
        /// </summary>
        public static void SysExit()
        {
            SpHardWareDeInit();
        }

        /// <summary>
        /// 获取设备ID
        /// </summary>
        /// <returns></returns>
        public static string GetID()
        {
            // nLen starts at the buffer size, 50. After a true result, nLen bytes are decoded as
            // ASCII and trailing NUL characters are trimmed, so a reported length of 50 holding
            // "AB" and then zero bytes gives "AB". A false result gives an empty string, not null.
            int nLen = 50;
            byte[] id = new byte[50];
            if (!SpGetSerialNumber(id, ref nLen))
            {
                return string.Empty;
            }

            return Encoding.ASCII.GetString(id, 0, nLen).TrimEnd('\0');
        }

        public static Exception GetEx()
        {
            return exObj;
        }

        /// <summary>
        /// 打开扫描头
        /// </summary>
        /// <returns></returns>
        public static bool OpenScan()
        {
            // Only an exception, such as the library failing to load, makes this return false; the
            // int from SpScanPwrOn is not looked at. Trigger mode 1 is set after power-on.
            try
            {
                SpScanPwrOn();
                SpSetTrigger(1);
            }
            catch (Exception ex)
            {
                exObj = ex;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关闭扫描头
        /// </summary>
        /// <returns></returns>
        public static bool CloseScan()
        {
            // As in OpenScan, only a thrown exception leads to false, and it is also stored in
            // exObj.
            try
            {
                SpScanPwrOff();
            }
            catch (Exception ex)
            {
                exObj = ex;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 读取条码
        /// </summary>
        /// <returns></returns>
        public static string ReadScan()
        {
            // The buffer is one byte longer than the 1000 passed to SpStartScan, so when the
            // native call keeps to that length the last byte stays zero and IndexOf below finds a
            // '\0'. The text before the first '\0' is then trimmed of whitespace and trailing
            // CR/LF.
            byte[] b = new byte[1001];
            SpStartScan(ref b[0], 1000);
            String text = Encoding.UTF8.GetString(b, 0, b.Length);
            int end = text.IndexOf('\0');
            string result = text.Substring(0, end).Trim().TrimEnd("\n\r".ToCharArray());

            //发声,扫码成功
            if (!String.IsNullOrEmpty(result))
            {
                // A nonempty read already beeps here, so calling ScanSuccess afterwards gives a
                // second beep.
                SpBeeper(1);
            }

            return result;
        }


        /// <summary>
        /// 扫码成功
        /// </summary>
        /// <returns></returns>
        public static void ScanSuccess()
        {
            SpBeeper(1);
        }

        /// <summary>
        /// 扫码失败
        /// </summary>
        /// <returns></returns>
        public static void ScanError()
        {
            SpSingleVibrate();
        }
    }
}
