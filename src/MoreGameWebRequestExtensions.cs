/*
 * Adds an overload of SendWebRequest that sets each given header on the request and then sends it.
 * A null dictionary throws when it is enumerated.
 */
using System.Collections.Generic;
using UnityEngine.Networking;

public static class MoreGameWebRequestExtensions {
    public static UnityWebRequestAsyncOperation SendWebRequest(this UnityWebRequest request, Dictionary<string, string> headers) {
        foreach (var item in headers) {
            request.SetRequestHeader(item.Key, item.Value);
        }
        return request.SendWebRequest();
    }
}
