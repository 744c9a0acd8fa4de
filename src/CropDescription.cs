/*
 * This is a per-crop asset, created from the Farm/Crop Description menu, that holds a dry and a
 * wet sprite for each status and the water threshold and stage durations Crop reads.
 */
using UnityEngine;

[CreateAssetMenu(menuName="Farm/Crop Description")]
public class CropDescription : ScriptableObject
{
    [Header("Visuals")]
    public Sprite dirtSprite;
    public Sprite dirtSpriteWet;
    public Sprite holeSprite;
    public Sprite seededSprite;
    public Sprite seededSpriteWet;
    public Sprite sproutSprite;
    public Sprite sproutSpriteWet;
    public Sprite growingSprite;
    public Sprite growingSpriteWet;
    public Sprite harvesteableSprite;
    public Sprite harvesteableSpriteWet;
    public Sprite deadSprite;
    public Sprite deadSpriteWet;

    [Header("Vaues")]
    public int waterNeeded;
    /// <summary>
    /// Each duration is added to the plant's DatePlanted, so it counts from planting rather than
    /// from the previous stage.
    /// </summary>
    public GameCalendar seedToSproutTime;
    public GameCalendar sproutToGrowingTime;
    public GameCalendar growingToHarvesteableTime;
    public GameCalendar harvesteableToDeadTime;

    public int wellnessNeeded;

}
