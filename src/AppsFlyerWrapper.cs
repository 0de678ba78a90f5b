using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class AppsFlyerWrapper : IAnalytic
{
    public static AppsFlyerWrapper GetInstance() { throw new global::System.NotImplementedException(); }
    public void Init(string key, string secondaryKey, bool firstPlay, string extraKey) { throw new global::System.NotImplementedException(); }
    public void FireIndicator(string id) { throw new global::System.NotImplementedException(); }
    public void SetBirthYear(int year) { throw new global::System.NotImplementedException(); }
    public void SetGender(bool isMale) { throw new global::System.NotImplementedException(); }
    public void SetCurrencyCode(string currencyCode) { throw new global::System.NotImplementedException(); }
    public void AddUserId(string id) { throw new global::System.NotImplementedException(); }
    public void FireEvent(string id) { throw new global::System.NotImplementedException(); }
    public void FireEvent(string id, float value) { throw new global::System.NotImplementedException(); }
    public void FireEvent(string id, string value) { throw new global::System.NotImplementedException(); }
    public void FireDiscreteEvent(string id, int value) { throw new global::System.NotImplementedException(); }
    public void FireLevelComplete(int level, int score) { throw new global::System.NotImplementedException(); }
    public void FireLevelFailed(int level) { throw new global::System.NotImplementedException(); }
    public void FireLevelStart(int level) { throw new global::System.NotImplementedException(); }
    public void FireLevelReplayed(int level, int score) { throw new global::System.NotImplementedException(); }
    public void FireTuteStepComplete(int step) { throw new global::System.NotImplementedException(); }
    public void FireTuteStepStart(int step) { throw new global::System.NotImplementedException(); }
    public void FireTutorialComplete(bool success) { throw new global::System.NotImplementedException(); }
    public void FirePurchaseEvent(string product, string currencyCode, string receipt, string signature, string cost, string source, bool valid) { throw new global::System.NotImplementedException(); }
    public void FireSpentCurrency(string type, int amount, string product, string productType) { throw new global::System.NotImplementedException(); }
    public void FireReceivedCurrency(string type, int amount, string product, string productType) { throw new global::System.NotImplementedException(); }
    public void FireAchievementUnlocked(string id) { throw new global::System.NotImplementedException(); }
    public void FireSocialLogin(string network, string source) { throw new global::System.NotImplementedException(); }
    public void FireSocialRequest(string shareId, string source) { throw new global::System.NotImplementedException(); }
    public void FireSocialInvite(string source) { throw new global::System.NotImplementedException(); }
    public void FireOpenedFromPush(string pushId) { throw new global::System.NotImplementedException(); }
}
