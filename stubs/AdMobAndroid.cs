// Stand-in for the AdMob Android ad plug-in: there is no ad network; it prints what it is asked for.
public static class AdMobAndroid {
	public static void requestInterstital(string adUnitId){
		UnityEngine.Debug.Log("[AdMobAndroid] requestInterstital " + adUnitId);
	}
	public static void displayInterstital(){
		UnityEngine.Debug.Log("[AdMobAndroid] displayInterstital");
	}
}
