using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MapGenerator : MonoBehaviour {

    public int Level
    {
        get
        {
            return Description.Level;
        }
    }

    /// <summary>
    /// A new random value is drawn on each read, 8 to 11 plus Level; at level 2 it is 10 to 13, so
    /// the generation reads it once.
    /// </summary>
    public int TilesToBeCreated                             // total tiles
    {
        get
        {
            return Random.Range(8, 12) + Level;
        }
    }

    public DungeonDescription   Description
    {
        get
        {
            return CurrentGameStatus.Instance.DungeonDescriptionData;
        }
    }

    public int NumberPieces                                 // Generated tiles
    {
        get
        {
            return DungeonPieces.Count;
        }
    }

    public DungeonPiece[] PiecesPrefabs
    {
        get
        {
            return Description.PiecesPrefabs;
        }
    }

    public DungeonPiece[] JumpPrefabs
    {
        get
        {
            return Description.JumpPrefabs;
        }
    }

    [Header("Control")]
    public DungeonPiece Origin;                             // The village in our case
    public List<DungeonPiece> DungeonPieces;                // Pieces already created
    public List<DungeonPiece> JumpPieces = new List<DungeonPiece>();               // Jump pieces already created
    public List<TileConnection> Connections = new List<TileConnection>();          // pending connections

    /// <summary>
    /// The player is placed on the origin only after generation is done.
    /// </summary>
    private void Start()
    {
        StarGeneration();
        PlayerController.Instance.SetNewPosition(Origin.transform.position);
    }

    public void StarGeneration()
    {
        Debug.Log("StarGeneration");
        if(Origin==null)
        {
            Origin = Instantiate(Description.StartingPiece, gameObject.transform);
        }
        
        DungeonPieces.Add(Origin);
        Connections.AddRange(Origin.FreeTileConnections);

        GenerateTiles();
    }

    // generates tiles
    private void GenerateTiles()
    {
        int rejections = 0;
        int tilesToBeCreated = TilesToBeCreated;
        do
        {
            // This cap is the only guard against looping forever, because some rejections do not
            // remove the selected connection.
            if (rejections>500)
            {
                Debug.Log("Too many rejections. Forced to stop.");
                break;
            }
            
            if (Connections.Count == 0)
            {
                Debug.Log("Connections.Count == 0 " + (Connections.Count == 0 ) );
                break;
            }

            if (NumberPieces >= tilesToBeCreated)
            {
                Debug.Log("NumberPieces >= TilesToBeCreated " + ( NumberPieces >= tilesToBeCreated ) );
                break;
            }

            int index = Random.Range(0, Connections.Count);                                  // Get a new candidate
            TileConnection Selected = Connections[index];
            Debug.Log("Selected: " + Selected + " " + Selected.Orientation );

            DungeonPiece NewJumpPiece = GetPieceThatMatch(Selected.Orientation, JumpPrefabs);     //  Find a piece that matches

            if (NewJumpPiece == null)                                                            //  none found, skip and reject it
            {
                Connections.Remove(Selected);
                rejections++;
            }
            else // A jump piece has been added
            {
                DungeonPiece SpawnedJumpPiece = Instantiate(NewJumpPiece, gameObject.transform);          // spawn the new Piece

                SpawnedJumpPiece.PlaceRelativeTo(Selected);                                               // Position it relative to te selected TileConnection

                // Assumes the jump piece has a free exit after placement; if it has none, jumpExit
                // is null and the next line throws.
                TileConnection jumpExit = SpawnedJumpPiece.RandomFreeTileConnections;

                DungeonPiece NewPiece = GetPieceThatMatch(jumpExit.Orientation, PiecesPrefabs);     //  Find a piece that matches

                if (NewPiece == null)                                                                   //  none found, skip and reject it
                {
                    // The selected connection stays pending here and can be chosen again.
                    Destroy(SpawnedJumpPiece.gameObject);
                    rejections++;
                }
                else 
                {
                    DungeonPiece SpawnedPiece = Instantiate(NewPiece, gameObject.transform);            // spawn the new Piece
                    SpawnedPiece.PlaceRelativeTo(jumpExit);                                             // Position it relative to te selected TileConnection
                    
                    // check if new piece position intersects any other, if it's true, remove selected, destroy piece and try again
                    Debug.Log(SpawnedPiece.name);

                    bool intersects = false;
                    foreach (var piece in DungeonPieces)
                    {
                        if (SpawnedPiece.Intersects(piece))
                        {
                            intersects = true;
                        }
                    }
                    // Jump pieces are kept apart from DungeonPieces; both new pieces are checked against them.
                    foreach (var jump in JumpPieces)
                    {
                        if (SpawnedPiece.Intersects(jump) || SpawnedJumpPiece.Intersects(jump))
                        {
                            intersects = true;
                        }
                    }

                    // On overlap both spawned pieces are destroyed but Selected stays pending, so
                    // only the rejection cap ends repeated failures.
                    if (intersects == true)
                    {
                        Debug.Log("Can't place this tile");
                        Destroy(SpawnedPiece.gameObject);
                        Destroy(SpawnedJumpPiece.gameObject);
                       rejections++;
                    }
                    else
                    { 
                        // The placed piece's free connections become new pending connections, and
                        // the piece counts toward the total.
                        Connections.Remove(Selected);
                        Connections.AddRange(SpawnedPiece.FreeTileConnections);
                        DungeonPieces.Add(SpawnedPiece);
                        JumpPieces.Add(SpawnedJumpPiece);
                    }
                }
            }
        } while (true);

        // The overlap sprites are needed only during generation, so they are hidden once it ends.
        foreach (var piece in DungeonPieces.Concat(JumpPieces))
        {
            piece.TileCollisionDetector.gameObject.SetActive(false);
        }
        

        Debug.Log("Dungeon tiles generation finished");
        Debug.Log("There were " + rejections + " rejectionsl");
    }

    public void PopulateEvents()
    {
        List<DungeonEvent> Evts = new List<DungeonEvent>();
        Evts.AddRange(Description.DungeonEvents);
        // Starts at 1 so the origin piece never gets an event.
        for (int i=1; i < DungeonPieces.Count; i++)
        {
            DungeonPieces[i].Populate(Evts);
        }
    }

    /// <summary>
    /// Returns a random prefab that has an exit opposite orientation, or null when none do.
    /// </summary>
    public DungeonPiece GetPieceThatMatch(TileConnectionOrientation orientation, DungeonPiece[] pieces)
    {
        List<DungeonPiece> matchPieces = pieces.Where(p => p.AnyConnectionMatch(orientation)).ToList();
        if (matchPieces.Count == 0)
        {
            return null;
        }
        int index = Random.Range(0, matchPieces.Count);
        return matchPieces[index];
    }
}
