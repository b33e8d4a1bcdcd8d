// Stand-in for the Tapjoy SDK. It holds a currency balance: a connect raises OnConnectSuccess, a balance
// request answers with the balance, a spend takes it off and answers (a failure past the balance), an award
// adds to it as the offerwall would. Answers arrive in a later frame, as the network's would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TapjoyUnity
{
	public class Tapjoy : Singleton<Tapjoy>
	{
		public const string CurrencyName = "Points";

		public int Balance;
		public bool Connected;
		public int OffersShown;
		Action onConnectSuccess, onConnectFailure;
		Action<string, int> onSpend, onBalance;
		Action<string> onSpendFailure, onBalanceFailure;
		readonly Queue<Action> answers = new Queue<Action> ();

		public static event Action OnConnectSuccess { add { instance.onConnectSuccess += value; } remove { instance.onConnectSuccess -= value; } }
		public static event Action OnConnectFailure { add { instance.onConnectFailure += value; } remove { instance.onConnectFailure -= value; } }
		public static event Action<string, int> OnSpendCurrencyResponse { add { instance.onSpend += value; } remove { instance.onSpend -= value; } }
		public static event Action<string> OnSpendCurrencyResponseFailure { add { instance.onSpendFailure += value; } remove { instance.onSpendFailure -= value; } }
		public static event Action<string, int> OnGetCurrencyBalanceResponse { add { instance.onBalance += value; } remove { instance.onBalance -= value; } }
		public static event Action<string> OnGetCurrencyBalanceResponseFailure { add { instance.onBalanceFailure += value; } remove { instance.onBalanceFailure -= value; } }

		public static void Connect (string sdkKey) {
			var t = instance;
			t.Connected = true;
			t.answers.Enqueue (() => t.onConnectSuccess?.Invoke ());
		}

		public static bool IsConnected { get { return instance.Connected; } }

		public static void ShowOffers () {
			if (instance.Connected) instance.OffersShown++;
		}

		public static void GetCurrencyBalance () {
			var t = instance;
			if (t.Connected) t.answers.Enqueue (() => t.onBalance?.Invoke (CurrencyName, t.Balance));
			else t.answers.Enqueue (() => t.onBalanceFailure?.Invoke ("not connected"));
		}

		public static void SpendCurrency (int amount) {
			var t = instance;
			if (!t.Connected || amount > t.Balance) {
				t.answers.Enqueue (() => t.onSpendFailure?.Invoke ("balance too low"));
				return;
			}
			t.Balance -= amount;
			t.answers.Enqueue (() => t.onSpend?.Invoke (CurrencyName, t.Balance));
		}

		public static void AwardCurrency (int amount) { instance.Balance += amount; }

		void Update () {
			for (int n = answers.Count; n > 0; n--) answers.Dequeue () ();
		}
	}
}
