using UnityEngine;

/// <summary>
/// Device and hardware information.
/// </summary>
public static class DeviceInfo
{
    /// <summary>
    /// DeviceModel.
    /// </summary>
    public static string DeviceModel { get { return SystemInfo.deviceModel; } }
    /// <summary>
    /// DeviceName.
    /// </summary>
    public static string DeviceName { get { return SystemInfo.deviceName; } }
    /// <summary>
    /// DeviceType.
    /// </summary>
    public static DeviceType DeviceType { get { return SystemInfo.deviceType; } }
    /// <summary>
    /// GraphicsDeviceId.
    /// </summary>
    public static int GraphicsDeviceId { get { return SystemInfo.graphicsDeviceID; } }
    /// <summary>
    /// GraphicsDeviceName.
    /// </summary>
    public static string GraphicsDeviceName { get { return SystemInfo.graphicsDeviceName; } }
    /// <summary>
    /// GraphicsDeviceVendor.
    /// </summary>
    public static string GraphicsDeviceVendor { get { return SystemInfo.graphicsDeviceVendor; } }
    /// <summary>
    /// GraphicsDeviceVendorId.
    /// </summary>
    public static int GraphicsDeviceVendorId {get { return SystemInfo.graphicsDeviceVendorID; } }
    /// <summary>
    /// GraphicsDeviceVersion.
    /// </summary>
    public static string GraphicsDeviceVersion { get { return SystemInfo.graphicsDeviceVersion; } }
    /// <summary>
    /// GraphicsMemorySize.
    /// </summary>
    public static int GraphicsMemorySize { get { return SystemInfo.graphicsMemorySize; } }
    /// <summary>
    /// GraphicsShaderLevel.
    /// </summary>
    public static int GraphicsShaderLevel { get { return SystemInfo.graphicsShaderLevel; } }
    /// <summary>
    /// NpotSupport.
    /// </summary>
    public static NPOTSupport NpotSupport { get { return SystemInfo.npotSupport; } }
    /// <summary>
    /// OperatingSystem.
    /// </summary>
    public static string OperatingSystem { get { return SystemInfo.operatingSystem; } }
    /// <summary>
    /// ProcessorCount.
    /// </summary>
    public static int ProcessorCount { get { return SystemInfo.processorCount; } }
    /// <summary>
    /// ProcessorType.
    /// </summary>
    public static string ProcessorType { get { return SystemInfo.processorType; } }
    /// <summary>
    /// SupportedRenderTargetCount.
    /// </summary>
    public static int SupportedRenderTargetCount { get { return SystemInfo.supportedRenderTargetCount; } }
    /// <summary>
    /// Supports3DTextures.
    /// </summary>
    public static bool Supports3DTextures { get { return SystemInfo.supports3DTextures; } }
    /// <summary>
    /// SupportsAccelerometer.
    /// </summary>
    public static bool SupportsAccelerometer { get { return SystemInfo.supportsAccelerometer; } }
    /// <summary>
    /// SupportsComputeShaders.
    /// </summary>
    public static bool SupportsComputeShaders { get { return SystemInfo.supportsComputeShaders; } }
    /// <summary>
    /// SupportsGyroscope.
    /// </summary>
    public static bool SupportsGyroscope { get { return SystemInfo.supportsGyroscope; } }
    /// <summary>
    /// SupportsImageEffects.
    /// </summary>
    public static bool SupportsImageEffects { get { return SystemInfo.supportsImageEffects; } }
    /// <summary>
    /// SupportsInstancing.
    /// </summary>
    public static bool SupportsInstancing { get { return SystemInfo.supportsInstancing; } }
    /// <summary>
    /// SupportsLocationService.
    /// </summary>
    public static bool SupportsLocationService { get { return SystemInfo.supportsLocationService; } }
    /// <summary>
    /// SupportsRenderToCubemap.
    /// </summary>
    public static bool SupportsRenderToCubemap { get { return SystemInfo.supportsRenderToCubemap; } }
    /// <summary>
    /// SupportsShadows.
    /// </summary>
    public static bool SupportsShadows { get { return SystemInfo.supportsShadows; } }
    /// <summary>
    /// SupportsVibration.
    /// </summary>
    public static bool SupportsVibration { get { return SystemInfo.supportsVibration; } }
    /// <summary>
    /// SystemMemorySize.
    /// </summary>
    public static int SystemMemorySize { get { return SystemInfo.systemMemorySize; } }
}
