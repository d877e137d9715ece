// The start: plays the host's part (the scene and the player loop) and boots the game's systems and
// the SDK against a server, as a first scene would.
// dotnet run --project examples/Boot -- <server url> <game key> [promotion trigger]
using System;
using DRAVETIA;
using DRAVETIA.Init;
using DRAVETIA.Promo;
using UnityEngine;
using UnityEngine.StandIn;

string trigger = args.Length > 2 ? args[2] : null;
InitEntity? init = null;
bool failed = false;
SDKEvents.OnInit += entity => init = entity;
// The SDK logs a failed start-up call through its Logger, whose lines begin with [DRAVETIA].
Application.logMessageReceived += (message, stackTrace, type) => failed |= type == LogType.Error && message.StartsWith("[DRAVETIA]");

UnityHost.LoadScene();
CytaTo.Instance.ServerUrl = args[0];
CytaTo.Instance.GameKey = args[1];
var time = TimeManager.Instance;
LocalNotificationsManager.Instance.Init();
SocialManager.Instance.Init();
PromoManager.Instance.Init();

UnityHost.RunUntil(() => failed || (init != null && (trigger == null || PromoManager.Instance.GetPromoByTrigger(trigger) != null)), 10f);

if (init == null)
{
    Console.WriteLine("No init answer.");
    return 1;
}
Console.WriteLine("Init: " + init.Value.ToJson());
if (trigger != null)
{
    var promo = PromoManager.Instance.GetPromoByTrigger(trigger);
    Console.WriteLine(promo == null
        ? "No promotion for " + trigger
        : string.Format("Promotion {0}: link {1}, texture {2}x{3}", promo.PromoId, promo.Link, promo.Texture.width, promo.Texture.height));
}
return 0;
