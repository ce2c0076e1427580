// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): banners, interstitials and native
// ads, answered here. A load with an ad unit id fills at once and raises the loaded event; an
// empty id fails. Showing an interstitial prints it and uses it up; banners keep a visible flag.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>
        /// Does nothing in this stub, whereas the SDK starts the mobile ads service here.
        /// </summary>
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize { name = "banner" };
        public static readonly AdSize MediumRectangle = new AdSize { name = "medium rectangle" };

        internal string name;
    }

    public enum AdPosition { Top, BottomLeft }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize size;
        bool loaded;
        bool visible;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
        }

        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId))
                return;
            loaded = true;
            Show();
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            if (loaded && !visible)
                Debug.Log("ad shown: " + size.name + " " + adUnitId);
            visible = loaded;
        }

        public void Hide()
        {
            if (visible)
                Debug.Log("ad hidden: " + size.name + " " + adUnitId);
            visible = false;
        }

        public void Destroy()
        {
            Hide();
            loaded = false;
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            // The ad fills at once, and OnAdLoaded fires before this returns; in the SDK the
            // request goes over the network and the event comes later.
            loaded = !string.IsNullOrEmpty(adUnitId);
            if (loaded)
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // The viewer closes the ad at once.
        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log("ad shown: interstitial " + adUnitId);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class NativeAppInstallAdEventArgs : EventArgs
    {
        public NativeAppInstallAd nativeAd;
    }

    public class NativeContentAdEventArgs : EventArgs
    {
        public NativeContentAd nativeAd;
    }

    // A native ad's texts name the ad unit it was loaded for; its images are blank.
    public class NativeAppInstallAd
    {
        internal string adUnitId;

        public string GetHeadlineText() { return "App install ad from " + adUnitId; }
        public string GetBodyText() { return "Body of the app install ad from " + adUnitId; }
        public Texture2D GetIconTexture() { return new Texture2D { name = "blank icon" }; }
        public bool RegisterIconImageGameObject(GameObject go) { return true; }
        public bool RegisterHeadlineTextGameObject(GameObject go) { return true; }
        public bool RegisterBodyTextGameObject(GameObject go) { return true; }
    }

    public class NativeContentAd
    {
        internal string adUnitId;

        public string GetHeadlineText() { return "Content ad from " + adUnitId; }
        public string GetBodyText() { return "Body of the content ad from " + adUnitId; }
        public string GetAdvertiserText() { return "Advertiser of " + adUnitId; }
        public Texture2D GetLogoTexture() { return new Texture2D { name = "blank logo" }; }
        public bool RegisterLogoImageGameObject(GameObject go) { return true; }
        public bool RegisterHeadlineTextGameObject(GameObject go) { return true; }
        public bool RegisterBodyTextGameObject(GameObject go) { return true; }
    }

    public class AdLoader
    {
        readonly string adUnitId;
        readonly bool appInstall;
        readonly bool content;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<NativeAppInstallAdEventArgs> OnNativeAppInstallAdLoaded;
        public event EventHandler<NativeContentAdEventArgs> OnNativeContentAdLoaded;

        AdLoader(Builder builder)
        {
            adUnitId = builder.adUnitId;
            appInstall = builder.appInstall;
            content = builder.content;
        }

        public void LoadAd(AdRequest request)
        {
            // The failure carries no error details here, unlike the SDK's failure event, whose
            // arguments hold a message.
            if (string.IsNullOrEmpty(adUnitId))
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
            else if (appInstall)
                OnNativeAppInstallAdLoaded?.Invoke(this, new NativeAppInstallAdEventArgs { nativeAd = new NativeAppInstallAd { adUnitId = adUnitId } });
            else if (content)
                OnNativeContentAdLoaded?.Invoke(this, new NativeContentAdEventArgs { nativeAd = new NativeContentAd { adUnitId = adUnitId } });
        }

        public class Builder
        {
            internal readonly string adUnitId;
            internal bool appInstall;
            internal bool content;

            public Builder(string adUnitId)
            {
                this.adUnitId = adUnitId;
            }

            public Builder ForNativeAppInstallAd()
            {
                appInstall = true;
                return this;
            }

            public Builder ForNativeContentAd()
            {
                content = true;
                return this;
            }

            public AdLoader Build()
            {
                return new AdLoader(this);
            }
        }
    }
}
