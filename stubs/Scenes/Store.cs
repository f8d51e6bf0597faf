// Stand-in for the app store's purchase service (billing can't be had here): every purchase is answered
// unpaid, a moment later, through PurchaseScript's ...BuyFailed. Only a test's own call to MarkPaid can pay
// for one purchase, which is then answered through ...BuyCompleted.
using System.Collections;
using System.Collections.Generic;
using HAS;
using UnityEngine;

public static class Store
{
    static readonly HashSet<string> Paid = new HashSet<string>();

    public static void MarkPaid(string product) => Paid.Add(product);

    internal static void Clear() => Paid.Clear();

    internal static void Buy(PurchaseScript purchase, string product) => purchase.StartCoroutine(Answer(purchase, product));

    static IEnumerator Answer(PurchaseScript purchase, string product)
    {
        yield return new WaitForSeconds(1f);
        purchase.gameObject.SendMessage(product + (Paid.Remove(product) ? "BuyCompleted" : "BuyFailed"));
    }
}
