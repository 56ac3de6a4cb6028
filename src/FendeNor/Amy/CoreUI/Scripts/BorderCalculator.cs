/*
 * Picks outline sprites for each open cell of a UI block grid from which of its eight neighbours
 * are Ghost, Blocking or off the grid, then fuses cells with identical outlines into fewer,
 * stretched border objects. A first pass fills nine border slots per cell, moves and stretches
 * some, hides empty ones and records an outline code in a table. Later passes read only those
 * codes and each cell's BordersGO transform: equal codes fold cells along rows, then along columns
 * for equal widths, and each fold pass is followed by one that offsets the enlarged objects. A
 * folded-away cell keeps zero scale, which later passes skip.
 */
using FendeNor.Amy.Core;
using FendeNor.Amy.Core.SimpleTypes;
using System;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// Holds the single static border routine and keeps no fields, so each call works only from its
    /// arguments and the grid objects it edits.
    /// </summary>
    public class BorderCalculator
    {
        /// <summary>
        /// Needs each open cell to have at least ten Borders entries, since slots 1 to 9 are used.
        /// borderSprites and borderInteriorSprites need at least ten entries, and
        /// crossBorderInteriorSprites needs at least two. modelGrid is used only to build the
        /// points whose moves find neighbours. Results are written straight onto the UI objects.
        /// </summary>
        public static void DrawBordersForBlockSpace(BlockSpaceUiGrid grid, Sprite[] borderSprites, Sprite[] borderInteriorSprites, Sprite[] crossBorderInteriorSprites, BlockSpaceGrid modelGrid)
        {
            // Row-major table of outline codes, indexed [y, x]. Ghost and Blocking cells skip the
            // code step and keep 0.
            var borderCodes = new long[grid.YLength, grid.XLength];
            for (var x = 0; x < grid.XLength; x++)
            {
                for (var y = 0; y < grid.YLength; y++)
                {
                    var currentBlockSpace = grid[x, y];
                    // Ghost and Blocking cells get no outline: every slot from 1 up is emptied and
                    // hidden, and their code stays 0.
                    if (grid[x, y].BlockSpaceObject.Type == BlockSpaceType.Ghost || grid[x, y].BlockSpaceObject.Type == BlockSpaceType.Blocking)
                    {
                        for (var a = 1; a < currentBlockSpace.Borders.Length; a++)
                        {
                            currentBlockSpace.Borders[a].sprite = null;
                            currentBlockSpace.Borders[a].enabled = false;
                        }
                        continue;
                    }
                    var point = new BlockSpacePoint(x, y, modelGrid);
                    // Clears slots 1 to 9 first, so any slot the rules below leave unassigned ends
                    // up empty and is hidden later. Slot 8 when the cell above is open is one such
                    // slot.
                    for (var j = 1; j < 10; j++)
                    {
                        currentBlockSpace.Borders[j].sprite = null;
                    }
                    // Each flag starts true, so a neighbour off the grid counts as blocked.
                    // allNeighboursExist turns false as soon as any move fails.
                    var allNeighboursExist = true;
                    var upBlocked = true;
                    var rightBlocked = true;
                    var bottomBlocked = true;
                    var leftBlocked = true;
                    var upRightBlocked = true;
                    var rightBottomBlocked = true;
                    var bottomLeftBlocked = true;
                    var leftUpBlocked = true;

                    // Each direction restarts from point. A diagonal takes two moves. If the first
                    // move fails, the diagonal is never checked and stays blocked. If only the
                    // second fails, the straight neighbour is still read.
                    var tmpPoint = point;
                    if (tmpPoint.MoveUp())
                    {
                        upBlocked = grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Ghost || grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Blocking;
                        if (tmpPoint.MoveRight())
                        {
                            upRightBlocked = grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Ghost || grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Blocking;
                        }
                        else
                        {
                            allNeighboursExist = false;
                        }
                    }
                    else
                    {
                        allNeighboursExist = false;
                    }

                    tmpPoint = point;
                    if (tmpPoint.MoveRight())
                    {
                        rightBlocked = grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Ghost || grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Blocking;
                        if (tmpPoint.MoveGlobalBottom())
                        {
                            rightBottomBlocked = grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Ghost || grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Blocking;
                        }
                        else
                        {
                            allNeighboursExist = false;
                        }
                    }
                    else
                    {
                        allNeighboursExist = false;
                    }

                    tmpPoint = point;
                    if (tmpPoint.MoveGlobalBottom())
                    {
                        bottomBlocked = grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Ghost || grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Blocking;
                        if (tmpPoint.MoveLeft())
                        {
                            bottomLeftBlocked = grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Ghost || grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Blocking;
                        }
                        else
                        {
                            allNeighboursExist = false;
                        }
                    }
                    else
                    {
                        allNeighboursExist = false;
                    }

                    tmpPoint = point;
                    if (tmpPoint.MoveLeft())
                    {
                        leftBlocked = grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Ghost || grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Blocking;
                        if (tmpPoint.MoveUp())
                        {
                            leftUpBlocked = grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Ghost || grid[tmpPoint].BlockSpaceObject.Type == BlockSpaceType.Blocking;
                        }
                        else
                        {
                            allNeighboursExist = false;
                        }
                    }
                    else
                    {
                        allNeighboursExist = false;
                    }

                    // Left column (slots 1, 4, 7) when the left neighbour is blocked. For example,
                    // an open bottom and a blocked bottom-left put borderSprites[4] in slot 1.
                    // That matches slot 4, and the stretch step below joins the two.
                    if (leftBlocked)
                    {
                        currentBlockSpace.Borders[1].sprite = !bottomBlocked ? (!bottomLeftBlocked ? null : borderSprites[4]) : (!bottomLeftBlocked ? null : borderSprites[1]);
                        // Top-left is empty when up is open. It gets crossBorderInteriorSprites[1]
                        // when up is blocked but up-left is open, and borderSprites[7] when both
                        // are blocked.
                        currentBlockSpace.Borders[7].sprite = !upBlocked ? null : (!leftUpBlocked ? crossBorderInteriorSprites[1] : borderSprites[7]);
                        currentBlockSpace.Borders[4].sprite = borderSprites[4];
                    }
                    else
                    {
                        // With the left side open, a corner uses an interior sprite only when its
                        // straight neighbour is open and its diagonal is blocked. Slot 4 stays
                        // empty.
                        currentBlockSpace.Borders[1].sprite = !bottomBlocked ? (!bottomLeftBlocked ? null : borderInteriorSprites[1]) : null;
                        currentBlockSpace.Borders[7].sprite = !upBlocked ? (!leftUpBlocked ? null : borderInteriorSprites[7]) : null;
                        currentBlockSpace.Borders[4].sprite = null;
                    }

                    if (rightBlocked)
                    {
                        currentBlockSpace.Borders[3].sprite = !bottomBlocked ? (!rightBottomBlocked ? null : borderSprites[6]) : (!rightBottomBlocked ? null : borderSprites[3]);
                        // Top-right is empty when up is open. It gets
                        // crossBorderInteriorSprites[0] when up is blocked but up-right is open,
                        // and borderSprites[9] when both are blocked.
                        currentBlockSpace.Borders[9].sprite = !upBlocked ? null : (!upRightBlocked ? (!rightBlocked ? null : crossBorderInteriorSprites[0]) : borderSprites[9]);
                        currentBlockSpace.Borders[6].sprite = borderSprites[6];
                    }
                    else
                    {
                        // Right side open, bottom-right slot: open bottom and open diagonal give
                        // borderSprites[5]; open bottom and blocked diagonal give interior sprite
                        // 3. Both blocked give borderSprites[2], and a blocked bottom with an open
                        // diagonal gives none.
                        currentBlockSpace.Borders[3].sprite = !bottomBlocked ? (!rightBottomBlocked ? borderSprites[5] : borderInteriorSprites[3]) : (!rightBottomBlocked ? null : borderSprites[2]);
                        currentBlockSpace.Borders[9].sprite = !upBlocked ? (!upRightBlocked ? null : borderInteriorSprites[9]) : (!upRightBlocked ? null : borderSprites[8]);
                        currentBlockSpace.Borders[6].sprite = borderSprites[5];
                    }

                    // Uses borderSprites[5] when the bottom is open and borderSprites[2] when it
                    // is blocked. The first matches slot 5 and triggers the centre stretch below.
                    currentBlockSpace.Borders[2].sprite = !bottomBlocked ? borderSprites[5] : borderSprites[2];
                    if (upBlocked)
                    {
                        currentBlockSpace.Borders[8].sprite = borderSprites[8];
                    }

                    currentBlockSpace.Borders[5].sprite = borderSprites[5];
                    var active = false;
                    // Only a cell whose eight neighbours all exist and are all open gets
                    // BigCenterBorder activated here. active then makes the slot loop below hide
                    // all nine slots, so such a cell adds nothing to its code.
                    if (allNeighboursExist && !(upBlocked || leftUpBlocked || upRightBlocked || leftBlocked || rightBlocked || bottomBlocked || bottomLeftBlocked || rightBottomBlocked))
                    {
                        currentBlockSpace.BigCenterBorder.gameObject.SetActive(true);
                        active = true;
                    }

                    // Pins the blocked side's column at x = -0.458 or 0.458 in the cell's local
                    // space. Columns on an open side keep their current positions.
                    if (leftBlocked)
                    {
                        var bottomLeft = currentBlockSpace.Borders[1].transform.localPosition;
                        var middleLeft = currentBlockSpace.Borders[4].transform.localPosition;
                        var topLeft = currentBlockSpace.Borders[7].transform.localPosition;
                        bottomLeft.x = -0.458f;
                        middleLeft.x = -0.458f;
                        topLeft.x = -0.458f;
                        currentBlockSpace.Borders[1].transform.localPosition = bottomLeft;
                        currentBlockSpace.Borders[4].transform.localPosition = middleLeft;
                        currentBlockSpace.Borders[7].transform.localPosition = topLeft;
                    }

                    if (rightBlocked)
                    {
                        var bottomRight = currentBlockSpace.Borders[3].transform.localPosition;
                        var middleRight = currentBlockSpace.Borders[6].transform.localPosition;
                        var topRight = currentBlockSpace.Borders[9].transform.localPosition;
                        bottomRight.x = 0.458f;
                        middleRight.x = 0.458f;
                        topRight.x = 0.458f;
                        currentBlockSpace.Borders[3].transform.localPosition = bottomRight;
                        currentBlockSpace.Borders[6].transform.localPosition = middleRight;
                        currentBlockSpace.Borders[9].transform.localPosition = topRight;
                    }

                    // When slots 4 and 1 show the same sprite, slot 4 is emptied. Slot 1 moves to
                    // y = 0.25 and is scaled 2.5 times vertically to cover both.
                    if (currentBlockSpace.Borders[4].sprite == borderSprites[4] && currentBlockSpace.Borders[1].sprite == borderSprites[4])
                    {
                        currentBlockSpace.Borders[4].sprite = null;
                        var stretchedPosition = currentBlockSpace.Borders[1].transform.localPosition;
                        stretchedPosition.y = 0.25f;
                        currentBlockSpace.Borders[1].transform.localPosition = stretchedPosition;
                        var stretchedScale = currentBlockSpace.Borders[1].transform.localScale;
                        stretchedScale.y = 2.5f;
                        currentBlockSpace.Borders[1].transform.localScale = stretchedScale;
                    }

                    // Same join for the right column, with borderSprites[6] in slots 6 and 3.
                    if (currentBlockSpace.Borders[6].sprite == borderSprites[6] && currentBlockSpace.Borders[3].sprite == borderSprites[6])
                    {
                        currentBlockSpace.Borders[6].sprite = null;
                        var stretchedPosition = currentBlockSpace.Borders[3].transform.localPosition;
                        stretchedPosition.y = 0.25f;
                        currentBlockSpace.Borders[3].transform.localPosition = stretchedPosition;
                        var stretchedScale = currentBlockSpace.Borders[3].transform.localScale;
                        stretchedScale.y = 2.5f;
                        currentBlockSpace.Borders[3].transform.localScale = stretchedScale;
                    }

                    // Slot 5 always holds borderSprites[5], so this join happens whenever the
                    // bottom neighbour is open.
                    if (currentBlockSpace.Borders[5].sprite == borderSprites[5] && currentBlockSpace.Borders[2].sprite == borderSprites[5])
                    {
                        currentBlockSpace.Borders[5].sprite = null;
                        var stretchedPosition = currentBlockSpace.Borders[2].transform.localPosition;
                        stretchedPosition.y = 0.25f;
                        currentBlockSpace.Borders[2].transform.localPosition = stretchedPosition;
                        var stretchedScale = currentBlockSpace.Borders[2].transform.localScale;
                        stretchedScale.y = 2.5f;
                        currentBlockSpace.Borders[2].transform.localScale = stretchedScale;
                    }

                    // Builds a number describing this cell's outline, so that two cells can be
                    // compared with a single equality test. Each slot adds n^k times its sprite
                    // index, n counting border and interior sprites. Interior sprites are numbered
                    // after all border sprites. For example, with n = 20, if only slot 2 shows
                    // borderSprites[5], the code is 400 * 5 = 2000.
                    var code = 0L;
                    // Hides every empty slot, and every slot of an active cell. Each remaining
                    // slot adds its term to code.
                    for (var k = 1; k < 10; k++)
                    {
                        if (currentBlockSpace.Borders[k].sprite == null || active)
                        {
                            currentBlockSpace.Borders[k].gameObject.SetActive(false);
                        }
                        else
                        {
                            var spriteIndex = 0;
                            // Takes the first matching border sprite, then lets any interior match
                            // override it with an offset index. A sprite found in neither array
                            // keeps index 0 and adds nothing to code, just as borderSprites[0]
                            // does.
                            for (var l = 0; l < borderSprites.GetLength(0); l++)
                            {
                                if (borderSprites[l] == currentBlockSpace.Borders[k].sprite)
                                {
                                    spriteIndex = l;
                                    break;
                                }
                            }
                            for (var m = 0; m < borderInteriorSprites.GetLength(0); m++)
                            {
                                if (borderInteriorSprites[m] == currentBlockSpace.Borders[k].sprite)
                                {
                                    spriteIndex = m + borderSprites.GetLength(0);
                                }
                            }

                            // Math.Pow returns a double that is cast back to long. With 20 sprites
                            // in all, slot 9 is multiplied by 20^9 = 512,000,000,000.
                            code += (long)Math.Pow(borderSprites.GetLength(0) + borderInteriorSprites.GetLength(0), k) * spriteIndex;
                        }
                    }

                    borderCodes[y, x] = code;
                }
            }

            // Row pass: scans left to right and folds each cell into its right neighbour when
            // their codes match. A run of equal codes ends up as one object at its rightmost cell.
            for (var y = 0; y < grid.YLength; y++)
            {
                for (var x = 0; x < grid.XLength - 1; x++)
                {
                    var bordersGO = grid[x, y].BordersGO;
                    // A BordersGO with zero width is treated as already folded away and skipped.
                    if (bordersGO.transform.localScale.x != 0f)
                    {
                        var code = borderCodes[y, x];
                        var nextBordersGO = grid[x + 1, y].BordersGO;
                        var nextCode = borderCodes[y, x + 1];
                        // Codes come from the table, not from the objects, so after a fold the
                        // next comparison still uses the original per-cell code.
                        if (code == nextCode)
                        {
                            var mergedScale = nextBordersGO.transform.localScale;
                            mergedScale.x = nextBordersGO.transform.localScale.x + bordersGO.transform.localScale.x;
                            var position = nextBordersGO.transform.position;
                            // Places the merged object at a scale-weighted point between the two.
                            // For cells at x = 0 and 1, each of width 1, it lands at 0.5 with
                            // width 2. A third cell at x = 2 then gives 0.5 + 1.5 × 1/3 = 1.0 with
                            // width 3.
                            position.x = bordersGO.transform.position.x + (nextBordersGO.transform.position.x - bordersGO.transform.position.x) * (nextBordersGO.transform.localScale.x / (nextBordersGO.transform.localScale.x + bordersGO.transform.localScale.x));
                            nextBordersGO.transform.position = position;
                            nextBordersGO.transform.localScale = mergedScale;
                            // Zeroing the whole scale hides the folded cell and also marks it for
                            // both later passes to skip.
                            bordersGO.transform.localScale = Vector3.zero;
                            grid[x, y].BigCenterBorder.gameObject.SetActive(false);
                            for (var k = 1; k < 10; k++)
                            {
                                grid[x, y].Borders[k].gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }

            // Shifts each widened object left by a quarter of its extra width, so width 3 moves it
            // by 0.5. Width 1 is left untouched.
            for (var y = 0; y < grid.YLength; y++)
            {
                for (var x = 0; x < grid.XLength; x++)
                {
                    var bordersGO = grid[x, y].BordersGO;
                    if (bordersGO.transform.localScale.x > 1f)
                    {
                        var position = bordersGO.transform.position;
                        position.x -= 0.25f * (bordersGO.transform.localScale.x - 1f);
                        bordersGO.transform.position = position;
                    }
                }
            }

            // Column pass: the same folding toward increasing y. It runs after the row pass and
            // its shift, so widths already reflect row merges.
            for (var x = 0; x < grid.XLength; x++)
            {
                for (var y = 0; y < grid.YLength - 1; y++)
                {
                    var bordersGO = grid[x, y].BordersGO;
                    // Zero height means the cell was folded in either pass, since folding zeroes
                    // all three axes.
                    if (bordersGO.transform.localScale.y != 0f)
                    {
                        var code = borderCodes[y, x];
                        var nextBordersGO = grid[x, y + 1].BordersGO;
                        // Cells fold vertically only when their widths match as well as their
                        // codes.
                        if (bordersGO.transform.localScale.x == nextBordersGO.transform.localScale.x)
                        {
                            var nextCode = borderCodes[y + 1, x];
                            if (code == nextCode)
                            {
                                var mergedScale = nextBordersGO.transform.localScale;
                                mergedScale.y = nextBordersGO.transform.localScale.y + bordersGO.transform.localScale.y;
                                var position = nextBordersGO.transform.position;
                                // Same scale-weighted placement as in the row pass, along y.
                                position.y = bordersGO.transform.position.y + (nextBordersGO.transform.position.y - bordersGO.transform.position.y) * (nextBordersGO.transform.localScale.y / (nextBordersGO.transform.localScale.y + bordersGO.transform.localScale.y));
                                nextBordersGO.transform.position = position;
                                nextBordersGO.transform.localScale = mergedScale;
                                bordersGO.transform.localScale = Vector3.zero;
                                grid[x, y].BigCenterBorder.gameObject.SetActive(false);
                                for (var k = 1; k < 10; k++)
                                {
                                    grid[x, y].Borders[k].gameObject.SetActive(false);
                                }
                            }
                        }
                    }
                }
            }

            // Shifts each taller object up by a quarter of its extra height, so height 2 moves it
            // by 0.25.
            for (var y = 0; y < grid.YLength; y++)
            {
                for (var x = 0; x < grid.XLength; x++)
                {
                    var bordersGO = grid[x, y].BordersGO;
                    if (bordersGO.transform.localScale.y > 1f)
                    {
                        var position = bordersGO.transform.position;
                        position.y += 0.25f * (bordersGO.transform.localScale.y - 1f);
                        bordersGO.transform.position = position;
                    }
                }
            }
        }
    }
}
