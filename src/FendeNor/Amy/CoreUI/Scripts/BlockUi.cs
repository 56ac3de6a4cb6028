using FendeNor.Amy.Core;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// The object of one block: its sprite, the hint decoration over it and its particle effects.
    /// </summary>
    [RequireComponent(typeof(Collider2D))]
    public class BlockUi : MonoBehaviour
    {
        public Block BlockObject;
        public SpriteRenderer BlockSprite;
        public SpriteRenderer HintDecor;
        public Color SoftExplosionColor = Color.white;
        public ParticleUi ParticleUiPrefab;
        public ParticleUi CurrentParticleUi;

        /// <summary>
        /// Makes the particle effects object if the block has none, and shows it.
        /// </summary>
        public void CreateParticleUi(bool show = false)
        {
            if (CurrentParticleUi == null)
            {
                CurrentParticleUi = Instantiate(ParticleUiPrefab, transform);
            }
            if (show)
            {
                CurrentParticleUi.gameObject.SetActive(true);
            }
        }

        public void RemoveParticleUi()
        {
            if (CurrentParticleUi != null)
            {
                Destroy(CurrentParticleUi.gameObject);
                CurrentParticleUi = null;
            }
        }

        /// <summary>
        /// The object that shakes when a bowling block is hit; null for any other block.
        /// </summary>
        public GameObject GetBowling()
        {
            if (!(BlockObject is BowlingBlock))
            {
                return null;
            }
            if (GetComponent<BowlingController>() == null)
            {
                gameObject.AddComponent<BowlingController>();
            }
            return gameObject;
        }

        /// <summary>
        /// Puts the hint decoration on the block sprite's sorting layer.
        /// </summary>
        public void SyncExtras()
        {
            HintDecor.sortingLayerName = BlockSprite.sortingLayerName;
        }
    }
}
