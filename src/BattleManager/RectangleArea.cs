/*
 * Axis-aligned rectangle on the XZ plane, with (x, y) as its minimum corner and y mapped to world
 * Z. It reports its center, the midpoint of one side, and strict containment of a point.
 */
using UnityEngine;

namespace BattleManager
{
	public class RectangleArea : IArea
	{
        private float _x;
        private float _width;
        private float _y;
        private float _height;

        public RectangleArea(float x, float y, float width, float height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;
        }

        public Vector3 GetCenter()
        {
            // For example, x=0, y=0, width=10, height=4 gives (5, 0, 2).
            return new Vector3(_x + _width / 2, 0, _y + _height / 2);
        }

        public Vector3 GetEdge(GroupDef group)
        {
            Vector3 pos = new Vector3();
            // Left yields the left side's midpoint and any other group yields the right side's.
            // With the rectangle above, that is (0,0,2) or (10,0,2).
            if (group == GroupDef.Left)
            {
                pos = new Vector3(_x, 0, _y + _height / 2);
            }
            else
            {
                pos = new Vector3(_x + _width, 0, _y + _height / 2);
            }
            return pos;
        }

        public bool IsInArea(Vector3 point)
        {
            // The inequalities are strict, so points on the border count as outside. The point's Y
            // is ignored.
            if (point.X > _x && point.X < _x + _width)
            {
                if (point.Z > _y && point.Z < _y + _height)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
