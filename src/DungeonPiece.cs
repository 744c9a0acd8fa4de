/*
 * A dungeon room or jump piece whose TileConnection children mark its exits. An exit matches an
 * opposite one, NorthEast with SouthWest and NorthWest with SouthEast. PlaceRelativeTo uses this
 * pairing to line a new piece up against an existing exit. Intersects compares sprite footprints
 * to reject overlaps, and Populate may put a random event on the piece.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DungeonPiece : MonoBehaviour
{
    public List<TileConnection> FreeTileConnections
    {
        get
        {
            // A new filtered list is built on every read, so the getter below filters three times.
            return TileConnections.Where(lc => lc.Free).ToList();
        }
    }

    public TileConnection RandomFreeTileConnections
    {
        get
        {
            // Returns null when nothing is free; otherwise Random.Range gives an index from 0 to
            // Count minus 1.
            if (FreeTileConnections.Count == 0) return null;
            int index = Random.Range(0, FreeTileConnections.Count);
            return FreeTileConnections[index];
        }
    }

    // This piece has an exit facing the TileConnectionOrientation
    public bool AnyConnectionMatch(TileConnectionOrientation Orientation)
    {
        return GetConnectionMatch(Orientation) != null;
    }

    /// <summary>
    /// Returns this piece's first exit facing opposite to the given orientation, whether or not
    /// that exit is Free. It returns null when there is no such exit or for any other orientation
    /// value.
    /// </summary>
    public TileConnection GetConnectionMatch(TileConnectionOrientation Orientation)
    {
        // Flipped to match with the proper exit
        switch (Orientation)
        {
            case TileConnectionOrientation.NorthEast:
                List<TileConnection> closedNE = TileConnections.Where(lc => lc.Orientation == TileConnectionOrientation.SouthWest).ToList();
                if (closedNE.Count == 0) return null; // is closed
                return closedNE[0];
            case TileConnectionOrientation.NorthWest:
                List<TileConnection> closedNW = TileConnections.Where(lc => lc.Orientation == TileConnectionOrientation.SouthEast).ToList();
                if (closedNW.Count == 0) return null; // is closed
                return closedNW[0];
            case TileConnectionOrientation.SouthWest:
                List<TileConnection> closedSW = TileConnections.Where(lc => lc.Orientation == TileConnectionOrientation.NorthEast   ).ToList();
                if (closedSW.Count == 0) return null; // is closed
                return closedSW[0];
            case TileConnectionOrientation.SouthEast:
                List<TileConnection> closedSE = TileConnections.Where(lc => lc.Orientation == TileConnectionOrientation.NorthWest).ToList();
                if (closedSE.Count == 0) return null; // is closed
                return closedSE[0];
            default: 
                return null;
        }
    }

    // we expect the a specific TileConnection to be free
    public void PlaceRelativeTo(TileConnection other)
    {
        TileConnection Match = GetConnectionMatch(other.Orientation);
        // Match must not be null. Subtracting its local offset puts Match exactly on other: if
        // other is at (3,2,0) and Match's local position is (1,-0.5,0), the piece goes to
        // (2,2.5,0). This holds when Match is a direct child of an unscaled, unrotated piece.
        transform.position = other.transform.position - Match.transform.localPosition;
        // Both exits are marked used so neither is offered again.
        Match.Free = false;
        other.Free = false;
    }

    public bool Intersects(DungeonPiece other)
    {
        bool result = false;
        // GetComponentsInChildren includes the detector's own renderer, and the comparison uses
        // world-space axis-aligned bounds.
        var PieceColliders = TileCollisionDetector.GetComponentsInChildren<SpriteRenderer>();
        var OtherPieceColliders = other.TileCollisionDetector.GetComponentsInChildren<SpriteRenderer>();
        // There is no early exit; the result is true if any pair of renderers overlaps.
        foreach (var RendererColider in PieceColliders)
        {
            foreach (var OtherRendererCollider in OtherPieceColliders)
            {
                if (RendererColider.bounds.Intersects(OtherRendererCollider.bounds))
                {
                    result = true;
                }
            }
        }
        return result;
    }

    // Dungeon Events Creation
    public void Populate(List<DungeonEvent> Events)
    {
        // Copying keeps the caller's list unchanged. With events [A, B] the choices become [A, B,
        // null, A], adding a no-event option and a second entry for the first event; an empty list
        // becomes [null, null] and places nothing.
        Events = new List<DungeonEvent>(Events);
        Events.Add(null);
        Events.Add(Events[0]);
        DungeonEvent Selected = Ran<DungeonEvent>.Choose(Events.ToArray()) ;
        if (Selected != null)
        {
            DungeonEvent evt = Instantiate(Selected, transform.position, Quaternion.identity );
            evt.transform.SetParent(transform);
            // The event is parented to the piece and sits at its origin.
            evt.transform.localPosition = Vector3.zero;
        }
    }

    [HideInInspector]
    public TileConnection[] TileConnections; // This reference are needed to get a free Connection
    /// <summary>
    /// The sprite renderers under this object define the footprint that Intersects compares.
    /// </summary>
    public SpriteRenderer TileCollisionDetector;
    [HideInInspector]
    public bool IsAJump;
}
