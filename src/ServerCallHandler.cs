using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls to the game server. Requests and answers are JSON encrypted with ServerConstants.
/// </summary>
public static class ServerCallHandler
{
    // The game server's address, ending in '/'; the page name is added to it.
    public static string ServerAddress = "";

    /// <summary>
    /// Posts a store purchase to the server, which checks it with the store. The callback gets the
    /// answer's status, a message and the verified product id; no answer gives NoResponce.
    /// </summary>
    public static void VerifyInappPurchase(MonoBehaviour behaviour, string purchaseData, string signature, Action<ServerConstants.ResponceStatusCodes, string, string> callback)
    {
        var request = new Dictionary<string, object>
        {
            { "GameName", ServerConstants.GAME_NAME },
            { "AppType", ServerConstants.AppType },
            { "Market", ServerConstants.MarketGoogle },
            { "IMEI", ServerConstants.IMEI_VALUE },
            { "PurchaseData", purchaseData },
            { "Signature", signature }
        };
        behaviour.StartCoroutine(Post(ServerConstants.PageName_InappGoldPurchase, request, callback));
    }

    static IEnumerator Post(string page, object request, Action<ServerConstants.ResponceStatusCodes, string, string> callback)
    {
        var form = new WWWForm();
        form.AddField("data", ServerConstants.GetJSONFromObject(request));
        WWW www = new WWW(ServerAddress + page, form);
        yield return www;
        if (!string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.text))
        {
            PrintMessageInLog("No answer from " + page + ": " + www.error);
            callback(ServerConstants.ResponceStatusCodes.NoResponce, ServerConstants.Responce_NoInternetError, "");
            yield break;
        }
        Dictionary<string, string> answer = ServerConstants.GetValueFromJSON<Dictionary<string, string>>(ServerConstants.GetDecryptedText(www.text));
        var code = (ServerConstants.ResponceStatusCodes)int.Parse(answer[ServerConstants.keyResponseStatus]);
        string sku;
        answer.TryGetValue("ProductId", out sku);
        callback(code, code == ServerConstants.ResponceStatusCodes.Success ? ServerConstants.responseStatusSuccess : ServerConstants.responseStatusFailure, sku ?? "");
    }

    public static void PrintMessageInLog(string message)
    {
        Debug.Log("ServerCallHandler: " + message);
    }
}
