/*
 * Builds the block object for one level cell and links it with its block space in both directions.
 * The block type chooses the class, and a plain Block is used for any type not matched. Ice types
 * also register their space with the board. Layer, piece and negative-effect values override the
 * class defaults only when given.
 */
using FendeNor.Amy.Core;

namespace FendeNor.LevelManagement
{
    public static class LevelFactory
    {
        /// <summary>
        /// Creates the block class for blockType and puts it into blockSpace. A layer or piece
        /// count of -1 leaves the count that the type gives.
        /// </summary>
        public static Block InitBlockSpace(Board board, BlockType blockType, BlockSpace blockSpace, NegativeEffect? negativeEffect,
            int layerCount, int pieceCount, int colorNo, int groupNo)
        {
            Block block;
            switch (blockType)
            {
                case BlockType.SolidColor1:
                case BlockType.SolidColor2:
                case BlockType.SolidColor3:
                case BlockType.SolidColor4:
                case BlockType.SolidColor5:
                case BlockType.SolidColor6:
                    // Solid colours pass true as the third Block argument; the default branch
                    // passes false for every unlisted type.
                    block = new Block(board, blockType, true);
                    break;
                case BlockType.Ice:
                case BlockType.IceGenerator:
                    block = new IceBlock(board, blockType);
                    // Both Ice and IceGenerator add their space to the board's TempIceBlocks, once
                    // for each block created.
                    board.TempIceBlocks.Add(blockSpace);
                    break;
                case BlockType.TntBlock:
                    block = new TntBlock(board, blockType);
                    break;
                case BlockType.Rotor:
                case BlockType.RotorVertical:
                    block = new RotorBlock(board, blockType);
                    break;
                case BlockType.Toy1:
                case BlockType.Toy2:
                case BlockType.Toy3:
                case BlockType.Toy4:
                case BlockType.Toy5:
                case BlockType.Toy6:
                case BlockType.Toy7:
                case BlockType.Toy8:
                case BlockType.ToyMk:
                    block = new ToyBlock(board, blockType);
                    break;
                case BlockType.PinWheelBlock4:
                case BlockType.PinWheelBlock5:
                case BlockType.PinWheelBlock6:
                    block = new PinWheelBlock(board, blockType);
                    break;
                case BlockType.BowlingBlock:
                case BlockType.BowlingBlock1:
                case BlockType.BowlingBlock2:
                case BlockType.BowlingBlock3:
                case BlockType.BowlingBlock4:
                case BlockType.BowlingBlock5:
                case BlockType.BowlingBlock6:
                case BlockType.BowlingBlockR:
                case BlockType.BowlingBlockU:
                case BlockType.BowlingBlockUR:
                    var bowlingBlock = new BowlingBlock(board, blockType);
                    // Only a positive layerCount overrides the type's default, so -1 and 0 both
                    // keep it; for example, layerCount 3 sets CurrentLayerCount to 3.
                    if (layerCount > 0)
                    {
                        bowlingBlock.manager.CurrentLayerCount = layerCount;
                    }
                    block = bowlingBlock;
                    break;
                default:
                    // Lego types are picked by enum order: every value from LegoBlock up to
                    // OrangeLegoBlock5 counts, so any enum member placed inside this range also
                    // becomes a Lego block.
                    if (blockType >= BlockType.LegoBlock && blockType <= BlockType.OrangeLegoBlock5)
                    {
                        // Values up to LegoBlock5 make a plain LegoBlock; those after it, up to
                        // OrangeLegoBlock5, make a ColorLegoBlock.
                        var legoBlock = blockType <= BlockType.LegoBlock5 ? new LegoBlock(board, blockType) : new ColorLegoBlock(board, blockType);
                        // As with layers, a pieceCount of 0 or -1 leaves the class's own count.
                        if (pieceCount > 0)
                        {
                            legoBlock.PieceCount = pieceCount;
                        }
                        block = legoBlock;
                        break;
                    }
                    block = new Block(board, blockType, false);
                    break;
            }

            // A null negativeEffect leaves whatever effect the block class set.
            if (negativeEffect.HasValue)
            {
                block.NegativeEffect = negativeEffect.Value;
            }
            // Both links are set so that the block knows its space and the space its block; any
            // block already held by the space is overwritten.
            block.CurrentBlockSpace = blockSpace;
            blockSpace.CurrentBlock = block;
            return block;
        }
    }
}
