using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using BeaverGame;

using Microsoft.Xna.Framework;

namespace TelvoVan
{
  /// <summary>
  /// A* over a WIDTH x HEIGHT tile grid stored row by row, where index = y * WIDTH + x. With WIDTH
  /// 14, tile (3, 2) is index 31.
  /// </summary>
  public sealed class PathFinder
  {
    /// <summary>
    /// G counts steps from the start and F is G plus the Manhattan estimate. PIndex is the parent
    /// index, or -1 for the start.
    /// </summary>
    internal struct SearchNode
    {
      public Int32 F { get; set; }
      public Int32 G { get; set; }
      public Int32 PIndex { get; set; }
    }

    /// <summary>
    /// Orders node indices by their current F. A node that gets a shorter G while in the heap is
    /// moved up to its new place, so the heap holds each index once.
    /// </summary>
    internal class NodeComparer : IComparer<int>
    {
      private SearchNode[] mMatrix;

      public NodeComparer( SearchNode[] matrix ) {
        mMatrix = matrix;
      }

      public int Compare( int a, int b )
      {
        if ( mMatrix[ a ].F > mMatrix[ b ].F )
          return 1;

        if ( mMatrix[ a ].F < mMatrix[ b ].F )
          return -1;

        return 0;
      }
    }

    private const int TILE_HEIGHT_WIDTH_RATIO = 1; // Retain no-skew functionality - for now.

    #region Fields

    private Int32
      WIDTH,
      HEIGHT;

    private BitArray
      closedSetGrid;

    private BitArray
      openSetGrid;

    private MinHeap<Int32>
      openSet;

    private BitArray
      blockedTilesGrid;            // true - Blocked | false - Unblocked

    private SearchNode[] nodeGrid; // Contains SearchNodes for ever Tile Coordinate in Map

    #endregion

    #region Methods

    /// <summary>
    /// Load must run first, because it allocates nodeGrid and the comparer keeps that array.
    /// </summary>
    public PathFinder( BitArray blockedTilesGrid, int width, int height )
    {
      this.Load( blockedTilesGrid, width, height );

      closedSetGrid.SetAll( false );
      openSetGrid.SetAll( false );
      openSet = new MinHeap<Int32>( new NodeComparer( nodeGrid ) );
    }

    /// <summary>
    /// Uses A* and a Manhattan heuristic to compute the shortest path from the start to the goal.
    /// </summary>
    /// <param name="start">The start location.</param>
    /// <param name="goal">The goal location.</param>
    public Stack<Vector2> FindPath(Vector2 start, Vector2 goal)
    {
      Reset();

      // These are tile coordinates, and nothing checks that they fall inside the grid.
      Int32
        goalIndex   = ComputeIndex( ref goal ),
        startIndex  = ComputeIndex( ref start );

      nodeGrid[ startIndex ].G = 0;
      nodeGrid[ startIndex ].F = ManhattanDist( startIndex, goalIndex );
      nodeGrid[ startIndex ].PIndex = -1;

      openSet.Insert( startIndex );
      openSetGrid[ startIndex ] = true;

      while ( !openSet.IsEmpty() )
      {
        var currentIndex = openSet.Remove();
        // The goal is accepted when it is removed from the heap, not when it is first reached.
        if ( currentIndex == goalIndex ) // We found the path
          return ReconstructPath( goalIndex );

        closedSetGrid[ currentIndex ] = true;
        
        var neighbors = GetNeighbors( currentIndex );
        foreach ( int neighbor in neighbors )
        {
          if ( closedSetGrid[ neighbor ] )
            continue;
          
          // A blocked tile is closed on first sight, so it is never tested again in this search. A
          // blocked goal is never reached and the search returns null.
          if ( blockedTilesGrid[ neighbor ] )
          {
            closedSetGrid[ neighbor ] = true;
            continue;
          }

          // Every move costs 1, diagonals included.
          var givenDist = nodeGrid[ currentIndex ].G + 1;

          if ( openSetGrid[ neighbor ] && givenDist >= nodeGrid[ neighbor ].G )
            continue;

          nodeGrid[ neighbor ].PIndex = currentIndex;
          nodeGrid[ neighbor ].G = givenDist;
          nodeGrid[ neighbor ].F = givenDist + ManhattanDist( neighbor, goalIndex );
          if ( openSetGrid[ neighbor ] )
            openSet.DecreaseKey( neighbor );
          else
            openSet.Insert( neighbor );
          openSetGrid[ neighbor ] = true;
        }
      }
      // Callers must handle null, returned once every reachable tile has been closed.
      return null; // No path was found
    }


    /// <summary>
    /// Smooths the given path.
    /// </summary>
    /// <remarks>
    /// Warning: This method allocates memory that the GC must cleanup. Because of this if
    ///          the game runs out of memory (on XBOX) it may crash. Also, if an extreme
    ///          amount of paths are greated and you stay on the same screen for a long
    ///          period of time, the game may crash due to the GC failing to keep up with
    ///          all of the allocated memory.
    /// </remarks>
    /// <param name="path">The path to smooth.</param>
    public List<Vector2> SmoothPath(Stack<Vector2> path)
    {
      // Consumes the stack. The path needs at least two coordinates, because Stack.Pop throws on
      // an empty stack and FindPath returns only one when start equals goal.
      List<Vector2> smoothPath = new List<Vector2>();

      Vector2 
        currentCoord = path.Pop(),
        nextCoord = path.Pop();

      while ( path.Count > 0 )
      {
        Vector2 nextCoordOffset = path.Pop(); // endpoint

        // Keep stretching the straight segment from currentCoord while it stays clear. When it
        // fails, emit currentCoord and restart from the last point that was reachable.
        if ( Walkable( currentCoord, nextCoordOffset ) )
        {
          nextCoord = nextCoordOffset; // endpoint
          continue;
        }

        // Add either the original or offset coordinate to the smoothed path.
        smoothPath.Add( currentCoord );

        currentCoord = nextCoord;
        nextCoord    = nextCoordOffset;
      }

      smoothPath.Add( currentCoord );
      smoothPath.Add( nextCoord );
      return smoothPath;
    }

    /// <summary>
    /// Determines whether a clear path exists between the two points.
    /// </summary>
    /// <param name="a">The position A.</param>
    /// <param name="b">The position B.</param>
    /// <returns>True if a clear path exists, otherwise false.</returns>
    public bool Walkable( Vector2 a, Vector2 b )
    {
      const int
        xLim = 0;

      // Only tiles entered after a are tested, never a's own tile.
      int
        index = ComputeIndex( ref a ),
        x     = (int)(b.X - a.X),
        y     = (int)(b.Y - a.Y);

      // ySign steps a whole row, because the grid is stored row by row.
      int
        xSign = x > 0 ? +1 : -1,
        ySign = y > 0 ? +WIDTH : -WIDTH;

      // The +1 avoids dividing by zero on a vertical line. currGrad builds up the rows still owed,
      // and a row step is taken whenever it exceeds 0.5. For dx 4, dy 2, grad is 0.4 and the walk
      // makes 4 column steps and 2 row steps. For dx 0, dy 3 it makes 3 row steps.
      double
        grad      = (double)Math.Abs(y) / ( Math.Abs(x) + 1 ),
        currGrad  = grad;

      if ( x != xLim ) // For a vertical line only the y's are checked below
      {
        for ( var currentX = 0; currentX < Math.Abs(x); ++currentX )
        {
          while ( currGrad > 0.5f )
          {
            index += ySign;
            if ( blockedTilesGrid[ index ] == true ) // Path is blocked
              return false;

            currGrad -= 1;
          }

          currGrad += grad;

          index += xSign;
          if ( blockedTilesGrid[ index ] == true ) // Path is blocked
            return false;
        }
      }

      while ( currGrad > 0.5f )
      {
        index += ySign;
        if ( blockedTilesGrid[ index ] == true ) // Path is blocked
          return false;

        currGrad -= 1;
      }

      return true;
    }

    #region Encapsulation Methods

    /// <summary>
    /// Loads the collision grid.
    /// </summary>
    /// <param name="blockedTilesGrid">The blocked Tile Location Grid.</param>
    public void Load( BitArray blockedTilesGrid ) {
      // Stores the caller's BitArray rather than a copy, so later changes to it affect searches.
      // The size check is a Debug.Assert and runs only in debug builds.
      Debug.Assert( blockedTilesGrid.Length == this.blockedTilesGrid.Length, "blockedTilesGrid are not the same size" );
      this.blockedTilesGrid = blockedTilesGrid;
    }

    public void Load( BitArray blockedTilesGrid, Int32 width, Int32 height )
    {
      var length = width * height;
      this.blockedTilesGrid = blockedTilesGrid;
      Debug.Assert( blockedTilesGrid.Length == (length) );
      WIDTH  = width;
      HEIGHT = height;
      closedSetGrid  = new BitArray( length );
      openSetGrid    = new BitArray( length );
      nodeGrid       = new SearchNode[ length ];
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Walks parent links back from the goal. The start is pushed last, so popping yields the start
    /// first and the goal last.
    /// </summary>
    Stack<Vector2> ReconstructPath( Int32 index )
    {
      var reversedGrid = new Stack<Vector2>(); // path is reversed (which makes sense)

      while ( nodeGrid[ index ].PIndex >= 0 )
      {
        reversedGrid.Push( ComputeCoord( index ) );
        index = nodeGrid[ index ].PIndex;
      }

      reversedGrid.Push( ComputeCoord( index ) );
      return reversedGrid;
    }

    /// <summary>
    /// nodeGrid is not cleared. Its old G values are read only for nodes that openSetGrid marks in
    /// the current search.
    /// </summary>
    void Reset()
    {
      closedSetGrid.SetAll( false );
      openSetGrid.SetAll( false );
      openSet.Clear();
    }

    Int32 ComputeIndex( ref Vector2 coord )
    {
      return (Int32) ( WIDTH * coord.Y + coord.X );
    }

    Vector2 ComputeCoord( Int32 index )
    {
      return new Vector2() { Y = index/WIDTH, X = index%WIDTH };
    }

    Int32 Dist2( ref Vector2 a, ref Vector2 b ) {
      Int32
        dx = (Int32)(b.X - a.X),
        dy = (Int32)(b.Y - a.Y);
      return dx * dx + dy * dy;
    }

    Int32 ManhattanDist( Int32 indexA, Int32 indexB )
    {
      Vector2
        a = ComputeCoord( indexA),
        b = ComputeCoord( indexB);
      return ManhattanDist( ref a, ref b );
    }

    Int32 ManhattanDist( ref Vector2 a, ref Vector2 b )
    {
      return (Int32)( Math.Abs( b.X - a.X ) + Math.Abs( b.Y - a.Y ) );
    }

    /// <summary>
    /// Eight-connected. A tile on an edge gets only its in-grid neighbours, so an index never wraps
    /// onto the opposite side of a row.
    /// </summary>
    ArrayList GetNeighbors( Int32 index )
    {
      ArrayList fill;
      var coord           = ComputeCoord(index);
      const Int32 times   = 1;
      const Int32 x       = 0;

      bool
        left, right,
        top, bot;

      left    = coord.X - times >= x;
      right   = coord.X + times <= WIDTH - 1;
      bot     = coord.Y - times >= 0;
      top     = coord.Y + times <= HEIGHT - 1;

      if ( left && bot && right && top )
      {
        int[] hard = { index - WIDTH - 1 , index       - WIDTH ,
                              index - WIDTH + 1,  index     - 1,
                              index + 1,      index + WIDTH - 1,
                              index + WIDTH ,     index + WIDTH + 1};
        fill = new ArrayList( hard );
        return fill;
      }

      fill = new ArrayList( 8 );

      if ( left   && bot )  fill.Add( index - WIDTH - times );
      if ( bot           )  fill.Add( index - WIDTH * times );
      if ( right  && bot )  fill.Add( index - WIDTH + times );
      if ( left          )  fill.Add( index - times );
      if ( right         )  fill.Add( index + times );
      if ( left   && top )  fill.Add( index + WIDTH - times );
      if ( top           )  fill.Add( index + WIDTH * times);
      if ( right  && top )  fill.Add( index + WIDTH + times );

      return fill;
    }

    #endregion

    #endregion
  }
}
