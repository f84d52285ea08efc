/*
 * Defines two COM-visible enumerations: window display styles that pair show state with focus,
 * with WshHide as zero, and the running, finished or failed state of a process.
 */
namespace IWshRuntimeLibrary
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public enum __MIDL___MIDL_itf_iwshom_0001_0008_0001
    {
        WshNormalFocus = 1,
        WshMinimizedFocus = 2,
        WshMaximizedFocus = 3,
        WshNormalNoFocus = 4,
        WshMinimizedNoFocus = 6,
        WshHide = 0
    }

    [ComVisible(true)]
    public enum __MIDL___MIDL_itf_iwshom_0001_0017_0001
    {
        WshRunning = 0,
        WshFinished = 1,
        WshFailed = 2
    }
}
