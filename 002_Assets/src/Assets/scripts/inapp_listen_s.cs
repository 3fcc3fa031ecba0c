using UnityEngine;

// принимает покупки денег с панели inapp (Buy10Money, Buy50Money) и начисляет оплаченные.
public class inapp_listen_s : MonoBehaviour {

	public void Buy10Money () {
		if(app_store.buy("money_10k")){ PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 10000); }
	}

	public void Buy50Money () {
		if(app_store.buy("money_50k")){ PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 50000); }
	}
}
