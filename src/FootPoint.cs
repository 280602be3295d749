using UnityEngine;

/// <summary>
/// Walking dust under an actor: the effect asset it uses. ActorE turns it on while the actor walks.
/// </summary>
public class FootPoint : MonoBehaviour
{
    public string assetId;

    public void SetAsset(string assetId)
    {
        this.assetId = assetId;
    }
}
