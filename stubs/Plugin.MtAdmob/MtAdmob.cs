// Stand-in for Plugin.MtAdmob: a banner view and interstitial calls that show no ad; showing one is printed to the console.
using System;
using Xamarin.Forms;

namespace MarcTron.Plugin
{
    public class CrossMTAdmob
    {
        public static CrossMTAdmob Current { get; } = new CrossMTAdmob();

        string interstitial;

        public void LoadInterstitial(string adUnitId)
        {
            interstitial = adUnitId;
        }

        public void ShowInterstitial()
        {
            Console.WriteLine("[ad] interstitial " + interstitial);
        }
    }
}

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : View
    {
        public static readonly BindableProperty AdsIdProperty = BindableProperty.Create(nameof(AdsId), typeof(string), typeof(MTAdView));

        public string AdsId
        {
            get { return (string)GetValue(AdsIdProperty); }
            set { SetValue(AdsIdProperty, value); }
        }
    }
}
