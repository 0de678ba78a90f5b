using UnityEngine;
using UnityEngine.UI;
using Purchasing;

/// <summary>
/// Shows the bank's amount of one currency; a rise sends particles from the particle source.
/// </summary>
public class CurrencyDisplay : MonoBehaviour
{
	public Currency currency;
	public Text amountText;
	public ParticleSystem particles;
	/// <summary>Drawn above the rest of the screen (CurrencyBar.OverrideSorting).</summary>
	public bool overrideSorting;

	private int _shown = -1;

	void Update ()
	{
		int amount = Bank.Amount (currency);
		if (amount == _shown) { return; }

		if (_shown >= 0 && amount > _shown) {
			particles.Play (true);
		}
		_shown = amount;
		amountText.text = amount.ToString ();
	}

	public void SetParticleSource (Vector3 worldPosition)
	{
		particles.transform.position = worldPosition;
	}
}
