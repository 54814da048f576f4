/*
 * Holds the geometry of the diamond-shaped SLG map: grid cell size, row and column counts, a
 * template position with its scaled step offsets, and a view offset that can be set or cleared.
 * TemplateOrigin and the two corner helpers give fixed reference points derived from these values.
 */
using Microsoft.Xna.Framework;

namespace LORVEVIK.MainGame.SLG
{
    /// <summary>
    /// SLG地图对象，
    /// 坐标是以菱形为原点(此为类所负责的任务，低层次坐标概念上是以左上角为原点的),
    /// 注意：此类根据坐标特征，内定了以下两项假设使用条件。
    /// a)所有地图横向纵向单元格大小等同
    /// b)所有地图构成基本图为菱形
    /// </summary>
    public partial class SLGMap
    {
        Vector2 templatePos;
        Vector2 templatePos_WholeOffset;
        Vector2 templatePos_MovingOffset;
        Vector2 templatePos_EachOffset;
        Vector2 posOffsetLefUp;  //菱形左上顶点的位置
        Vector2 posOffsetRighUp;  //菱形右上顶点的位置;
        Vector2 gridSize;
        int numOfRow;
        int numOfColumn;
        /// <summary>
        /// 只是为了初始化
        /// </summary>
        public SLGMap(Vector2 origin, Vector2 templatePos, Vector2 gridSize, Vector2 posOffset, int numOfRow, int numOfColumn)
        {

            this.origin = origin;
            this.templatePos = templatePos;
            // The template position and both step ratios are stored divided by 136.
            templatePos_WholeOffset = new Vector2(templatePos.X / 136f, templatePos.Y / 136f);
            templatePos_EachOffset = new Vector2(156f / 136f, 64f / 136f);
            templatePos_MovingOffset = new Vector2(150f / 136f, 70f / 136f);
            this.gridSize = gridSize;
            this.posOffset = posOffset;
            this.numOfRow = numOfRow;
            this.numOfColumn = numOfColumn;

        }
        /// <summary>
        /// Replaces the view offset; objects that cached the old one must read it again.
        /// </summary>
        public void SetOffset(Vector2 offset)
        {
            posOffset = offset;
        }
        public void ResetOffset()
        {
            posOffset = new Vector2(0, 0);
        }

        public Vector2 GridSize
        {
            get { return gridSize; }
            set { gridSize = value; }
        }
        /// <summary>
        /// 绝对位子绝对不能使用这种重载方式获取
        /// </summary>
        public Vector2 TemplateOrigin
        {
            get
            {
                // Measured relative to origin, with y moved down by four cell widths, e.g.
                // gridSize.X of 32 adds 128.
                return new Vector2(templatePos.X - origin.X, templatePos.Y - origin.Y + (gridSize.X / 2f * 8));
            }
        }


        /// <summary>
        /// Grid corner (0, columns - 1); GetSecondPosition returns the other corner, (rows - 1, 0).
        /// </summary>
        public Vector2 GetFirstPosition()
        {
            return new Vector2(0, numOfColumn - 1);
        }
        public Vector2 GetSecondPosition()
        {
            return new Vector2(numOfRow - 1, 0);
        }
    }

}
