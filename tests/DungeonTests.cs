/*
 * Exercises dungeon generation and its events on a newly built DungeonScene, with the random
 * generator seeded to 7 so that every random draw repeats from run to run. Generation is started
 * by sending the Start message to the generator's object, which lays out the pieces. Events appear
 * only after a separate PopulateEvents call. The tests then read the generator's pieces, its
 * pending connections and the scene's shared status to check placement, the stopping rule, how
 * events are spread and the switch into combat.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TileConnectionOrientation;

public class DungeonTests
{
    readonly DungeonScene dungeon;
    readonly MapGenerator generator;

    public DungeonTests()
    {
        Random.InitState(7);
        // The 1 comes back as the level name "Dungeon 1" that the combat test expects to be
        // recorded before combat.
        dungeon = new DungeonScene(1);
        generator = dungeon.Generator;
    }

    [Fact]
    public void GenerationLaysJumpAndPiecePairsWithoutOverlapsAndPutsThePlayerOnTheOrigin()
    {
        // The player starts away from the origin, so the last assertion shows that generation
        // moved them there.
        dungeon.Player.transform.position = new Vector3(9f, 9f, 0f);
        generator.gameObject.SendMessage("Start");
        List<DungeonPiece> pieces = generator.DungeonPieces;
        Assert.Equal("Village(Clone)", pieces[0].name);
        Assert.InRange(pieces.Count, 9, 12);
        // Every placed piece after the first brings a jump along, so there are 2n − 1 DungeonPiece
        // components: 10 pieces give 19.
        Assert.Equal(2 * pieces.Count - 1, generator.GetComponentsInChildren<DungeonPiece>().Length);
        for (int i = 0; i < pieces.Count; i++)
        {
            // Once placement is done the collision detectors are switched off, and no two placed
            // pieces may intersect. Skip(i + 1) checks each pair only once.
            Assert.False(pieces[i].TileCollisionDetector.gameObject.activeSelf);
            Assert.DoesNotContain(pieces.Skip(i + 1), other => other.Intersects(pieces[i]));
        }
        Assert.Equal(generator.Origin.transform.position, dungeon.Player.transform.position);
    }

    [Fact]
    public void PiecesMatchOppositeSidesAndArePlacedOntoTheirConnection()
    {
        DungeonPiece room = DungeonScene.Piece("Room", 1f, NorthEast, SouthWest);
        DungeonPiece jump = DungeonScene.Piece("Jump", 1f, NorthWest, SouthEast);
        // GetConnectionMatch(side) gives the piece's connection on the opposite side, so NorthEast
        // pairs with SouthWest and NorthWest with SouthEast.
        Assert.Equal((SouthWest, NorthEast), (room.GetConnectionMatch(NorthEast).Orientation, room.GetConnectionMatch(SouthWest).Orientation));
        Assert.Equal((SouthEast, NorthWest), (jump.GetConnectionMatch(NorthWest).Orientation, jump.GetConnectionMatch(SouthEast).Orientation));
        // A side with no opposite connection gives false from AnyConnectionMatch and null from
        // GetConnectionMatch.
        Assert.False(room.AnyConnectionMatch(NorthWest));
        Assert.Null(jump.GetConnectionMatch(NorthEast));
        DungeonPiece next = DungeonScene.Piece("Next", 1f, NorthEast, SouthWest);
        // Placing next on room's NorthEast connection moves it from the origin to (2, 2, 0). It
        // uses up room's connection and next's matching SouthWest one, which leaves only next's
        // NorthEast connection free.
        next.PlaceRelativeTo(room.TileConnections[0]);
        Assert.Equal(new Vector3(2f, 2f, 0f), next.transform.position);
        Assert.False(room.TileConnections[0].Free);
        Assert.Equal(new[] { next.TileConnections[0] }, next.FreeTileConnections);
        Assert.True(next.Intersects(room));
        next.transform.position = new Vector3(3f, 3f, 0f);
        Assert.False(next.Intersects(room));
    }

    [Fact]
    public void GenerationStopsWhenThePendingConnectionsAreUsedUp()
    {
        // The start has one NorthEast exit and the only prefab is a SouthWest dead end. That dead
        // end closes the single pending connection, so generation ends at two pieces with no
        // connections left.
        dungeon.Status.DungeonDescriptionData.StartingPiece = DungeonScene.Piece("Village", 1f, NorthEast);
        dungeon.Status.DungeonDescriptionData.PiecesPrefabs = new[] { DungeonScene.Piece("DeadEnd", 1f, SouthWest) };
        generator.gameObject.SendMessage("Start");
        Assert.Equal(2, generator.NumberPieces);
        Assert.Empty(generator.Connections);
    }

    [Fact]
    public void AJumpPlacedOverAnotherJumpIsRejected()
    {
        DungeonDescription description = dungeon.Status.DungeonDescriptionData;
        description.StartingPiece = DungeonScene.Piece("Village", 1f, NorthEast, NorthWest);
        description.PiecesPrefabs = new[] { DungeonScene.Piece("DeadEndNorthEast", 1f, SouthWest), DungeonScene.Piece("DeadEndNorthWest", 1f, SouthEast) };
        // Enlarging every jump's collision sprite to 4×4 makes a second jump overlap the first
        // one, so only one dead end is kept. The village, that dead end and its jump make three
        // components, and the rejected jump does not stay among the generator's children.
        foreach (DungeonPiece jump in description.JumpPrefabs)
        {
            jump.TileCollisionDetector.sprite.size = new Vector2(4f, 4f);
        }
        generator.gameObject.SendMessage("Start");
        Assert.Equal(2, generator.NumberPieces);
        Assert.Equal(3, generator.GetComponentsInChildren<DungeonPiece>().Length);
    }

    [Fact]
    public void EventsArePlacedOnEachPieceButTheOrigin()
    {
        generator.gameObject.SendMessage("Start");
        // The origin gets no event, and every other piece gets at most one, centred on the piece.
        generator.PopulateEvents();
        Assert.Empty(generator.Origin.GetComponentsInChildren<DungeonEvent>());
        foreach (DungeonPiece piece in generator.DungeonPieces.Skip(1))
        {
            DungeonEvent[] events = piece.GetComponentsInChildren<DungeonEvent>();
            Assert.InRange(events.Length, 0, 1);
            Assert.All(events, e => Assert.Equal(piece.transform.position, e.transform.position));
        }
        Assert.NotEmpty(generator.GetComponentsInChildren<DungeonEvent>());
        // Populate works on a copy so that any change to the list leaves the description's own
        // DungeonEvents alone. Afterwards the copy holds exactly one event.
        List<DungeonEvent> shared = new List<DungeonEvent>(dungeon.Status.DungeonDescriptionData.DungeonEvents);
        generator.DungeonPieces[1].Populate(shared);
        Assert.Single(shared);
    }

    [Fact]
    public void CollidingWithAnEventStartsTheCombat()
    {
        generator.gameObject.SendMessage("Start");
        generator.PopulateEvents();
        DungeonEvent combat = generator.GetComponentsInChildren<DungeonEvent>()[0];
        Vector3 at = combat.transform.position;
        // The player is moved onto the event first, so the saved location and the camera can be
        // checked against that point. The collision arrives as a message carrying an empty
        // Collision2D.
        dungeon.Player.SetNewPosition(at);
        combat.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());

        CurrentGameStatus status = dungeon.Status;
        // Starting combat stops and hides the player and hands the party's companions to the
        // running combat. It also records the way back: level "Dungeon 1", scene "Dungeon", and a
        // flag to reload the position from status.
        Assert.Equal(Vector2.zero, dungeon.Player.GetComponent<Rigidbody2D>().velocity);
        Assert.False(dungeon.Player.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(status.GameStatus.Companions, status.CombatDescription.Allies);
        // The event's template in the description stays without allies, so only the running combat
        // description receives them.
        Assert.Empty(status.DungeonDescriptionData.DungeonEvents[0].CombatDescription.Allies);
        Assert.Equal(("Dungeon 1", "Dungeon", true, false), (status.PreCombatLevelName, status.PreCombatSceneName, status.LoadPosotionFromStatus, status.CombatDescription.SceneChanged));
        Assert.Equal((at.x, at.y), (status.GameStatus.PlayerLocation.x, status.GameStatus.PlayerLocation.y));
        Transform anchor = GameObject.Find("CombatManager(Clone)").transform.Find("Ally Anchors").Find("Anchor (0)");
        // The first ally anchor sits 2 units left of the event, and the player is moved onto it.
        Assert.Equal(at + new Vector3(-2f, 0f, 0f), anchor.position);
        Assert.Equal(anchor.position, dungeon.Player.transform.position);
        Assert.True(dungeon.MainCamera.DisableAutoCamera);
        // The camera stops following on its own and centres on the event at z = −10.
        Assert.Equal(new Vector3(at.x, at.y, -10f), dungeon.MainCamera.transform.position);
        // The test compares with == rather than using Assert.Null because a destroyed engine
        // object still has a reference, yet it compares equal to null.
        Assert.True(combat == null);
    }
}
