// Stands in for DOTween (DG.Tweening) and Google Mobile Ads mediation (GoogleMobileAdsMediation): only `using` lines name them.
namespace DG.Tweening { }
namespace GoogleMobileAdsMediation { }
