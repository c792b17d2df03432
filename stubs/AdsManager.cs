// A plain stand-in for the ad service behind AdsManager, which is not rebuilt here: it shows no ad,
// it only writes a line saying which ad was asked for.
using System;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    public void nativeaddmedium() => Console.WriteLine("ad: a native medium ad was asked for");
}
