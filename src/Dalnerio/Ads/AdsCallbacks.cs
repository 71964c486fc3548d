namespace Dalnerio.Ads
{
	public delegate void AdsFinishedCallback();

	public delegate void AdsCanceledCallback();

	public delegate void AdsSkippedCallback();
}
