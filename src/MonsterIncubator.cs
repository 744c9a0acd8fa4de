using UnityEngine;

public class MonsterIncubator : MonoBehaviour
{
    public SpriteRenderer EggSprite;

    /// <summary>
    /// The egg shows while an egg is being incubated.
    /// </summary>
    public void UpdateVisuals()
    {
        EggSprite.enabled = CurrentGameStatus.Instance.GameStatus.FarmStatus.Eggs.Count > 0;
    }
}
