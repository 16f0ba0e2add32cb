// A plain stand-in for BelnonixUtil, the device's ad, billing and Google-services bridge, which
// can't be had here: it prints each event, and answers as the bridge does, by a message to the
// running scene's objects. There is no shop: a purchase is never paid.
using UnityEngine;

public class BelnonixUtil {
	public enum AdEvent { AD_MYAD_E, AD_ADMOB_B_SHOW, AD_ADMOB_I, AD_VIDEO, DIALOG_STAR, GOOGLE_LEADERBIADRD, GOOGLE_SUBMIT_LEADERBIADRD, GOOGLE_RATE, GOOGLE_MORE }

	public static BelnonixUtil _interface = new BelnonixUtil();

	public void addAdEvent(AdEvent adEvent, string value) {
		Debug.Log("bridge: " + adEvent + " " + value);
		if (adEvent == AdEvent.AD_VIDEO) {
			answer("getBelnonixCallBack", "{\"actionName\":\"showVideo\",\"resultCode\":\"1\"}");
		}
	}

	public void addBuyEvent(int sku) {
		Debug.Log("bridge: buy " + sku);
		answer("getBuyResult", "{\"resultCode\":\"0\",\"sku\":\"" + sku + "\"}");
	}

	private void answer(string methodName, string value) {
		foreach (GameObject o in Engine.objects.ToArray()) {
			o.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}
	}
}
