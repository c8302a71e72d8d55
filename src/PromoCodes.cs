using UnityEngine;

/// <summary>
/// Winning a hackathon shows a code from Resources/PromoCodes.json; typing it as the company name
/// grants its gold once. Used codes are kept in PlayerPrefs.
/// </summary>
public class PromoCodes : MonoBehaviour {
	private const string USED_CODE_KEY = "PromoCodeUsed_";

	private class PromoCode {
		public string hackathon { get; set; }
		public string code { get; set; }
		public int gold { get; set; }
	}

	private PromoCode[] codes;

	private static PromoCodes _instance;

	public static PromoCodes instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(PromoCodes)) as PromoCodes;
				if (_instance == null)
				{
					var obj = new GameObject("_Promo Codes");
					_instance = obj.AddComponent<PromoCodes>();
				}
			}
			return _instance;
		}
	}

	void Awake() {
		TextAsset textAsset = Resources.Load("PromoCodes") as TextAsset;
		codes = JsonFx.Json.JsonReader.Deserialize<PromoCode[]>(textAsset.text);
	}

	public void tryGetPromoCode(string hackathonKey) {
		foreach(var promoCode in codes) {
			if(promoCode.hackathon == hackathonKey) {
				UIFactory.instance.ShowMessageViewNoLocalization(Localization.Get("promo_code_title"), 
					string.Format(Localization.Get("promo_code_text"), promoCode.code, promoCode.gold), false, null);
				return;
			}
		}
	}

	/// <summary>
	/// Any text that is not an unused code does nothing.
	/// </summary>
	public void tryUnlock(string text) {
		foreach(var promoCode in codes) {
			if(promoCode.code == text && PlayerPrefs.GetString(USED_CODE_KEY + promoCode.code) == "") {
				PlayerPrefs.SetString(USED_CODE_KEY + promoCode.code, "used");
				Events.instance.Raise(new OnGoldChangedEvent(promoCode.gold));
			}
		}
	}
}
