namespace SELTATRO
{
  #region CoClass

  /// <summary>
  /// A utility class to create instances of the ScaleService. 
  /// </summary>
  public class CoScaleService
  {
    /// <summary>
    /// Creates an instance of the ScaleService
    /// </summary>
    public static IScaleService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      // Binds the given message and channel to a new synchronous proxy.
      return new ScaleService_Proxy(aMessage, aClientChannel);
    }

    /// <summary>
    /// Creates an instance of the ScaleService on an IRemoteService instance 
    /// </summary>
    public static IScaleService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      // Builds the synchronous proxy on an existing remote service object instead of a message and
      // channel pair.
      return new ScaleService_Proxy(aRemoteService);
    }
  }

  #endregion // CoClass
}
