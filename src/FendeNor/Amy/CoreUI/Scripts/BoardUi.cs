/*
 * Builds the board's visuals from its model grid. For every cell it places a space object one unit
 * apart in this object's local space, links it to its model cell and records it in a UI grid at
 * the same (x, y). A cell that holds a block also gets a child block object, whose sprite
 * PaintBlocks picks from the block's type.
 */
using FendeNor.Amy.Core;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// Draws the board: one space object per cell at (x, y) and a block object on each block.
    /// </summary>
    public class BoardUi : MonoBehaviour
    {
        /// <summary>
        /// Copied once per cell.
        /// </summary>
        public BlockSpaceUi BlockSpaceUiPrefab;
        public BlockUi BlockUiPrefab;
        /// <summary>
        /// Holds the space objects of the last built board, sized as the model grid, so a cell's UI
        /// is found by the same (x, y) as its model.
        /// </summary>
        public BlockSpaceUiGrid CurrentBlockSpaceUiGrid;

        /// <summary>
        /// Indexed by a block type's distance from SolidColor1; see PaintBlocks.
        /// </summary>
        public Sprite[] Cubes = new Sprite[6];
        public Sprite Rotor;
        public Sprite RotorVertical;
        public Sprite Tnt;
        public Sprite Lego;
        public Sprite Lego2;
        public Sprite Lego3;
        public Sprite Lego4;
        public Sprite[] YellowLego = new Sprite[4];
        public Sprite[] RedLego = new Sprite[4];
        public Sprite[] BlueLego = new Sprite[4];
        public Sprite[] GreenLego = new Sprite[4];
        public Sprite[] PurpleLego = new Sprite[4];
        public Sprite[] OrangeLego = new Sprite[4];
        /// <summary>
        /// Border pieces by keypad slot (1 to 9); the interior corners at 1, 3, 7 and 9; the two
        /// cross corners.
        /// </summary>
        public Sprite[] BorderSprites = new Sprite[10];
        public Sprite[] BorderInteriorSprites = new Sprite[10];
        public Sprite[] CrossBorderInteriorSprites = new Sprite[2];

        public void CreateBoardUi(Board board)
        {
            var grid = board.CurrentBlockSpaceGrid;
            // The UI grid takes the model grid's sizes, so every (x, y) visited below is in range
            // for both.
            CurrentBlockSpaceUiGrid = new BlockSpaceUiGrid(grid.XLength, grid.YLength);
            for (var x = 0; x < grid.XLength; x++)
            {
                for (var y = 0; y < grid.YLength; y++)
                {
                    // Parented to this object, so the local position below is in board space: the
                    // cell at (3, 2) sits at (3, 2, 0).
                    var blockSpaceUi = Instantiate(BlockSpaceUiPrefab, transform);
                    blockSpaceUi.name = "BlockSpace_" + x + "_" + y;
                    blockSpaceUi.transform.localPosition = new Vector3(x, y, 0);
                    // Links the space object to its model cell.
                    blockSpaceUi.BlockSpaceObject = grid[x, y];
                    CurrentBlockSpaceUiGrid[x, y] = blockSpaceUi;
                    // An empty cell gets only its space object, and its CurrentBlockUi is not set
                    // here.
                    if (grid[x, y].HasBlock())
                    {
                        // Made a child of the space object, so it moves with its cell.
                        var blockUi = Instantiate(BlockUiPrefab, blockSpaceUi.transform);
                        blockUi.name = "Block_" + x + "_" + y;
                        blockUi.BlockObject = grid[x, y].CurrentBlock;
                        PaintBlocks(blockUi, blockUi.BlockObject.BlockType);
                        blockSpaceUi.CurrentBlockUi = blockUi;
                    }
                }
            }
        }

        /// <summary>
        /// Gives the block object the sprite of its type: cubes and the special items. Other types
        /// keep the sprite they have.
        /// </summary>
        public void PaintBlocks(BlockUi blockUi, BlockType blockType)
        {
            switch (blockType)
            {
                case BlockType.SolidColor1:
                case BlockType.SolidColor2:
                case BlockType.SolidColor3:
                case BlockType.SolidColor4:
                case BlockType.SolidColor5:
                case BlockType.SolidColor6:
                    // The index is the type's distance from SolidColor1: if SolidColor3 sits two
                    // values after it, Cubes[2] is used.
                    blockUi.BlockSprite.sprite = Cubes[blockType - BlockType.SolidColor1];
                    break;
                case BlockType.Rotor:
                    blockUi.BlockSprite.sprite = Rotor;
                    break;
                case BlockType.RotorVertical:
                    blockUi.BlockSprite.sprite = RotorVertical;
                    break;
                case BlockType.TntBlock:
                    blockUi.BlockSprite.sprite = Tnt;
                    break;
            }
        }
    }
}
