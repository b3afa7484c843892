/*
 * Keeps one process-wide connection to a remote file service and lists server directory entries
 * through it. Connect creates the HTTP channel and service proxy once, from Host and Port.
 * GetDirectory connects when needed, and GetFileNames keeps only entries whose type name is
 * "File".
 */
using System.Collections.Generic;
using RemObjects.SDK;
using SELTATRO;


namespace SELTATRO
{
public class FileServiceClient
{
    public static string URL
    {
        get { return string.Format(@"http://{0}:{1}/bin", Host, Port); }
    }
    public static string Host { get; set; }
    public static int Port { get; set; }

    private static IpHttpClientChannel lClientChannel;
    private static SELTATRO.IFileService lService;

    public static void Connect()
    {
        if (lClientChannel == null)
        {
            lClientChannel = new IpHttpClientChannel();
            lClientChannel.TargetUrl = URL;
            lService = SELTATRO.CoFileService.Create(new BinMessage(), lClientChannel);
        }
    }

    public static void Disconnect()
    {
      if (lClientChannel != null)
      {
          lClientChannel.Dispose();
          // Both fields are cleared so the next Connect builds a fresh channel from the current
          // Host and Port.
          lService = null;
          lClientChannel = null;
      }
    }
        
    public static TFileInfo[] GetDirectory(string SearchPath)
    {
        Connect();
        return lService.GetDirectory(SearchPath);
    }

    public static TFileInfo[] GetFileNames(string SearchPath)
    {
        List<TFileInfo> myList = new List<TFileInfo>();

        TFileInfo[] myFileNames = GetDirectory(SearchPath);
        if (myFileNames != null)
        {
            foreach (TFileInfo eachItem in myFileNames)
            {
                // The comparison is exact and case-sensitive. If the listing is null, the method
                // returns an empty array.
                if (eachItem.FileTypeName =="File")
                {
                    myList.Add(eachItem);
                }
            }
        }
        return myList.ToArray();
    }
}
}
