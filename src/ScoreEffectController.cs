using UnityEngine;
using UnityEngine.UI;

public class ScoreEffectController : MonoBehaviour {
    public GameObject scoreEffectPrefab;
    public static GameObject effectPrefab = null;
    public static Transform effectParent = null;

    // Use this for initialization
    void Start () {
        effectPrefab = scoreEffectPrefab;
        effectParent = this.transform;
    }

    /// <summary>
    /// Callable only after Start has stored the prefab and parent; before that effectPrefab is null
    /// and Instantiate fails.
    /// </summary>
    public static void ShowScoreEffect(int scoreToAdd, Vector3 pos)
    {
        // Tilts each popup 35 degrees about the x axis.
        GameObject scoreEffect = Instantiate(effectPrefab, pos, Quaternion.Euler(new Vector3(35, 0, 0))) as GameObject;
        scoreEffect.transform.SetParent(effectParent);
        scoreEffect.GetComponent<Text>().text = scoreToAdd.ToString();
    }
}
