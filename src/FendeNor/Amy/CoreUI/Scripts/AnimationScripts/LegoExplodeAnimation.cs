/*
 * Builds and schedules the visual step for a lego block on the board losing a layer. OnRemoveLego
 * finds the UI cell for a board space and wraps a coroutine in an animation item. It hands that
 * item either to the caller's queue or to the level's animation queue manager. The coroutine shows
 * and plays a particle effect, plays a sound, and swaps the block sprite to match the remaining
 * piece count for the block's color family. It does all of this before ending, so it never yields
 * a frame.
 */
using System.Collections;
using System.Collections.Generic;
using FendeNor.Amy.Core;
using FendeNor.Amy.CoreUI.Scripts.AnimationQueue ;
using UnityEngine;
using Block = FendeNor.Amy.Core.Block;

namespace FendeNor.Amy.CoreUI.Scripts.AnimationScripts
{
	public class LegoExplodeAnimation
	{
		/// <summary>
		/// Shared source of the board UI, the audio manager and the animation queue manager that
		/// this class reads on every call.
		/// </summary>
		public LevelManager CurrentLevelManager;

		public LegoExplodeAnimation( LevelManager levelManager )
		{
			CurrentLevelManager = levelManager;
		}

		/// <summary>
		/// Does nothing unless the matching UI cell holds a BlockUi and the space holds a block.
		/// With a null queue the item goes straight to the level's queue manager. Otherwise it is
		/// only appended to the given queue, and the caller decides when that queue runs.
		/// </summary>
		public virtual void OnRemoveLego( BlockSpace blockSpace, Queue<AnimationItem> queue = null )
		{
			// The UI grid is indexed with the board space's own X and Y, so both grids must share
			// one coordinate layout.
			var blockSpaceUi = CurrentLevelManager.CurrentBoardUi.CurrentBlockSpaceUiGrid[ blockSpace.X ,
				blockSpace.Y ];
			var blockUi = blockSpaceUi.CurrentBlockUi;
			if ( blockUi != null && blockSpace.HasBlock() )
			{
				// Precondition: the block in the space must be a LegoBlock or a subclass of it, or
				// this cast throws InvalidCastException.
				var legoBlock = ( LegoBlock ) blockSpace.CurrentBlock ;
				// PieceCount, BlockType and the block are read here, when the item is built, and
				// passed as iterator arguments. Board changes made before the coroutine runs do
				// not change which sprite it picks.
				var animationItem = AnimationItemFactory.CreateStopBasedAnimation( blockUi.name + "_LegoPiece" ,
					RemoveLegoEnumerator( blockUi , legoBlock.PieceCount , legoBlock.BlockType , legoBlock ) );
				animationItem.AnimationItemType = AnimationItemType.LegoPiece;
				if ( queue == null )
				{
					CurrentLevelManager.CurrentAnimationQueueManager.Queue( animationItem );
				}
				else
				{
					queue.Enqueue( animationItem );
				}
			}
		}

		/// <summary>
		/// As an iterator, none of this body runs until the animation queue first advances the
		/// enumerator. The particles, sound and sprite change happen then, not when OnRemoveLego is
		/// called.
		/// </summary>
		IEnumerator RemoveLegoEnumerator( BlockUi blockUi , int pieceCount , BlockType blockType , Block block )
		{
			// The particle UI has to exist before InitLegoParticles can return the holder of the
			// two lego particle systems used below.
			blockUi.CreateParticleUi( true );
			var legoParticles = blockUi.CurrentParticleUi.InitLegoParticles();
			// A ColorLegoBlock uses a separate particle system tinted with the block UI's
			// SoftExplosionColor. Every other lego block uses the plain one.
			if ( block is ColorLegoBlock )
			{
                legoParticles.ColorLegoPieceParticle.renderer.enabled = true;
				legoParticles.ColorLegoPieceParticle.startColor = blockUi.SoftExplosionColor;
			}
			else
			{
				legoParticles.LegoPieceParticle.renderer.enabled = true;
            }

            CurrentLevelManager.CurrentAudioManager.PlayShortAudioEffect( ShortAudioEffectType.ItemLegoLayerClip );
			if ( block is ColorLegoBlock )
			{
				if ( legoParticles.ColorLegoPieceParticle != null )
				{
					legoParticles.ColorLegoPieceParticle.Play();
				}
			}
			else if ( legoParticles.LegoPieceParticle != null )
			{
				legoParticles.LegoPieceParticle.Play();
			}

			// Each color family maps PieceCount 1 to 4 onto four sprites. For example, PieceCount
			// 3 on a RedLegoBlock2 selects RedLego[2]. All five variants of one family share the
			// same sprites.
			switch ( blockType )
			{
				case BlockType.LegoBlock :
				case BlockType.LegoBlock2 :
				case BlockType.LegoBlock3 :
				case BlockType.LegoBlock4 :
				case BlockType.LegoBlock5 :
					switch ( pieceCount )
					{
						case 1 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.Lego ;
							break;
						case 2 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.Lego2 ;
							break;
						case 3 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.Lego3 ;
							break;
						case 4 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.Lego4 ;
							break;
						// A PieceCount of 0, or of 5 or more, leaves the current sprite in place.
						default:
							break;
					}

					break;
				case BlockType.YellowLegoBlock :
				case BlockType.YellowLegoBlock2 :
				case BlockType.YellowLegoBlock3 :
				case BlockType.YellowLegoBlock4 :
				case BlockType.YellowLegoBlock5 :
					switch ( pieceCount )
					{
						case 1 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.YellowLego[ 0 ] ;
							break;
						case 2 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.YellowLego[ 1 ] ;
							break;
						case 3 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.YellowLego[ 2 ] ;
							break;
						case 4 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.YellowLego[ 3 ] ;
							break;
						default:
							break;
					}

					break;
				case BlockType.RedLegoBlock :
				case BlockType.RedLegoBlock2 :
				case BlockType.RedLegoBlock3 :
				case BlockType.RedLegoBlock4 :
				case BlockType.RedLegoBlock5 :
					switch ( pieceCount )
					{
						case 1 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.RedLego[ 0 ] ;
							break;
						case 2 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.RedLego[ 1 ] ;
							break;
						case 3 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.RedLego[ 2 ] ;
							break;
						case 4 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.RedLego[ 3 ] ;
							break;
						default:
							break;
					}

					break;
				case BlockType.BlueLegoBlock :
				case BlockType.BlueLegoBlock2 :
				case BlockType.BlueLegoBlock3 :
				case BlockType.BlueLegoBlock4 :
				case BlockType.BlueLegoBlock5 :
					switch ( pieceCount )
					{
						case 1 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.BlueLego[ 0 ] ;
							break;
						case 2 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.BlueLego[ 1 ] ;
							break;
						case 3 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.BlueLego[ 2 ] ;
							break;
						case 4 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.BlueLego[ 3 ] ;
							break;
						default:
							break;
					}

					break;
				case BlockType.GreenLegoBlock :
				case BlockType.GreenLegoBlock2 :
				case BlockType.GreenLegoBlock3 :
				case BlockType.GreenLegoBlock4 :
				case BlockType.GreenLegoBlock5 :
					switch ( pieceCount )
					{
						case 1 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.GreenLego[ 0 ] ;
							break;
						case 2 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.GreenLego[ 1 ] ;
							break;
						case 3 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.GreenLego[ 2 ] ;
							break;
						case 4 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.GreenLego[ 3 ] ;
							break;
						default:
							break;
					}

					break;
				case BlockType.PurpleLegoBlock :
				case BlockType.PurpleLegoBlock2 :
				case BlockType.PurpleLegoBlock3 :
				case BlockType.PurpleLegoBlock4 :
				case BlockType.PurpleLegoBlock5 :
					switch ( pieceCount )
					{
						case 1 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.PurpleLego[ 0 ] ;
							break;
						case 2 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.PurpleLego[ 1 ] ;
							break;
						case 3 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.PurpleLego[ 2 ] ;
							break;
						case 4 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.PurpleLego[ 3 ] ;
							break;
						default:
							break;
					}

					break;
				case BlockType.OrangeLegoBlock :
				case BlockType.OrangeLegoBlock2 :
				case BlockType.OrangeLegoBlock3 :
				case BlockType.OrangeLegoBlock4 :
				case BlockType.OrangeLegoBlock5 :
					switch ( pieceCount )
					{
						case 1 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.OrangeLego[ 0 ] ;
							break;
						case 2 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.OrangeLego[ 1 ] ;
							break;
						case 3 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.OrangeLego[ 2 ] ;
							break;
						case 4 :
							blockUi.BlockSprite.sprite = CurrentLevelManager.CurrentBoardUi.OrangeLego[ 3 ] ;
							break;
						default:
							break;
					}

					break;
				// Block types outside these families keep their sprite, but the particles and
				// sound above have still played.
				default:
					break;
			}

			// Ends the enumerator on its first advance without yielding a frame, so the queue sees
			// the item finish at once.
			yield break;
		}
	}
}
