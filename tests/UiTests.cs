/*
 * Covers farm UI pieces on a newly built FarmScene: incubating an egg taken from the inventory,
 * dragging an inventory item, fading notice text, and the CropPrices name lookup.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    readonly FarmScene farm = new FarmScene();

    [Fact]
    public void AnEggLeavesTheInventoryToBeIncubated()
    {
        // Each interaction moves one egg into the incubator. The first leaves a stack of 1, starts
        // an incubating egg with 6 hours matching the monster's length, closes the window and
        // shows the egg sprite. The second takes the last egg and removes the item from the
        // inventory.
        farm.EggButton.Interact();
        Assert.Equal(1, farm.Egg.Amount);
        EggBeingIncubated egg = Assert.Single(farm.Status.GameStatus.FarmStatus.Eggs);
        Assert.Equal((6, 6), (egg.monster.EggIncubateLength.Hours, egg.Time.Hours));
        Assert.False(farm.EggButton.window.gameObject.activeSelf);
        Assert.True(farm.Incubator.EggSprite.enabled);
        farm.EggButton.Interact();
        Assert.DoesNotContain(farm.Egg, farm.Status.InventoryController.Items);
    }

    [Fact]
    public void ADraggedItemFollowsThePointerAndReturnsToItsSlot()
    {
        Transform item = farm.Draggable.transform;
        Transform layout = item.parent;
        // Beginning a drag leaves a 64×64 placeholder with no flexible width at the item's index
        // 1. It also lifts the item to the Canvas and turns raycasts off so the pointer reaches
        // what lies beneath.
        farm.Draggable.OnBeginDrag(new PointerEventData());
        Transform placeholder = layout.Find("New Game Object");
        Assert.Equal(1, placeholder.GetSiblingIndex());
        Assert.Equal((64f, 64f, 0f), (placeholder.GetComponent<LayoutElement>().preferredWidth, placeholder.GetComponent<LayoutElement>().preferredHeight, placeholder.GetComponent<LayoutElement>().flexibleWidth));
        Assert.Equal("Canvas", item.parent.name);
        Assert.False(item.GetComponent<CanvasGroup>().blocksRaycasts);
        farm.Draggable.OnDrag(new PointerEventData { position = new Vector2(300f, 200f) });
        Assert.Equal(new Vector3(300f, 200f, 0f), item.position);
        // Ending the drag puts the item back at the placeholder's index, removes the placeholder
        // and leaves the item at (164, 50).
        farm.Draggable.OnEndDrag(new PointerEventData());
        Assert.Same(layout, item.parent);
        Assert.Equal(1, item.GetSiblingIndex());
        Assert.Null(layout.Find("New Game Object"));
        Assert.Equal(new Vector3(164f, 50f, 0f), item.position);
        Assert.True(item.GetComponent<CanvasGroup>().blocksRaycasts);
    }

    [Fact]
    public void FadingTextLosesAlphaEachStepUntilItsParentGoes()
    {
        GameObject text = farm.FadeOut.gameObject;
        GameObject notice = text.transform.parent.gameObject;
        text.SendMessage("Start");
        // After Start and one FixedUpdate the alpha reads 0.99. The loop then checks that alpha
        // stays at or above 0.1 while the notice exists, and that within 100 steps the notice is
        // gone with alpha below 0.1.
        text.SendMessage("FixedUpdate");
        Assert.Equal(0.99f, text.GetComponent<Text>().color.a, 4);
        for (int step = 0; step < 100 && notice != null; step++)
        {
            Assert.True(text.GetComponent<Text>().color.a >= 0.1f);
            text.SendMessage("FixedUpdate");
        }
        Assert.True(notice == null);
        Assert.True(text.GetComponent<Text>().color.a < 0.1f);
    }

    [Fact]
    public void AStaticDictionaryGivesAFieldByNameAndTheDefaultForAMissingOne()
    {
        CropPrices prices = ScriptableObject.CreateInstance<CropPrices>();
        prices.DefaultValue = 10f;
        // "Mado" names a field holding 80. "Pleepo" matches no field, so Get falls back to
        // DefaultValue, which is 10 here.
        Assert.Equal((80f, 10f), (prices.Get("Mado"), prices.Get("Pleepo")));
    }
}
