using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// The grid of one battle line: X runs along the columns, Z along the rows, one unit a cell.
    /// </summary>
    public class Map
    {
        public const float GridSize = 1f;

        private Battle _battle;
        private int _battleLine;
        private int _columns;
        private int _rows;

        public Map(Battle battle, int battleLine, int columns, int rows)
        {
            _battle = battle;
            _battleLine = battleLine;
            _columns = columns;
            _rows = rows;
        }

        /// <summary>
        /// Positions off the map fall in the nearest border cell.
        /// </summary>
        public Point GetGridByPosition(Vector3 position)
        {
            int x = (int)System.Math.Floor(position.X / GridSize);
            int y = (int)System.Math.Floor(position.Z / GridSize);
            return new Point(clamp(x, _columns), clamp(y, _rows));
        }

        public Vector3 GetGridPosition(int x, int y)
        {
            return new Vector3((x + 0.5f) * GridSize, 0, (y + 0.5f) * GridSize);
        }

        /// <summary>
        /// Finds the free cell nearest to the position, searching rings around its cell; false when
        /// every cell is taken.
        /// </summary>
        public bool GetUnitValidPosition(Vector3 position, ref Point cell)
        {
            Point center = GetGridByPosition(position);
            int maxRing = System.Math.Max(_columns, _rows);
            for (int ring = 0; ring <= maxRing; ring++)
            {
                for (int dx = -ring; dx <= ring; dx++)
                {
                    for (int dy = -ring; dy <= ring; dy++)
                    {
                        if (System.Math.Max(System.Math.Abs(dx), System.Math.Abs(dy)) != ring)
                        {
                            continue;
                        }
                        Point candidate = new Point(center.X + dx, center.Y + dy);
                        if (candidate.X < 0 || candidate.X >= _columns || candidate.Y < 0 || candidate.Y >= _rows)
                        {
                            continue;
                        }
                        if (isFree(candidate))
                        {
                            cell = candidate;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A cell is free when no live actor of this line stands in it.
        /// </summary>
        private bool isFree(Point cell)
        {
            for (int group = 0; group < 2; group++)
            {
                List<Actor> actors = _battle.GetBattleLineActors(_battleLine, (GroupDef)group);
                for (int i = 0; i < actors.Count; i++)
                {
                    if (actors[i].Dead)
                    {
                        continue;
                    }
                    Point other = GetGridByPosition(actors[i].Transform.Position);
                    if (other.X == cell.X && other.Y == cell.Y)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static int clamp(int value, int count)
        {
            return value < 0 ? 0 : (value >= count ? count - 1 : value);
        }
    }
}
