/*
 * A gate that shows how many blocks are left to break before it is cleared, using a counter and a
 * fill bar. Its start count comes from the matching ramp object's addSpeed. Each hit on that ramp
 * object breaks the front block after a reaction delay, spawns debris effects and advances the
 * counter. When every block is broken, the last block pops and all blocks shrink away. Hits after
 * that only flash the ramp object's progress colour red.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Ramp_Range_Gate_Behaviour : TorsaraBehaviour
{
    public RampObject rampObject;
    public TMP_Text textMesh;
    public Image fillImage;
    public Transform vfxHolder;
    public List<Transform> remainingBlocks;
    private Transform shieldHolder;
    
    private int totalCount;
    private int currentBlockIndex;
    public override void OnEnable()
    {
        base.OnEnable();
    }
    public override void OnDisable()
    {
        base.OnDisable();
    }

    /// <summary>
    /// The count is fixed here from addSpeed. An addSpeed of zero means every hit goes straight to
    /// the red flash.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        totalCount = 0;
        totalCount = rampObject.addSpeed;
        textMesh.text = totalCount.ToString();
    }
    
    

    public override void Start()
    {
        base.Start();
        ApplyData();
    }


    private void Update()
    {
        
    }

    public override void OnHitRampObject(RampObject rampObject)
    {
        Debug.Log("should not shield hit");
        // Hits are broadcast for any ramp object, so only the one this gate was given is handled.
        if (this.rampObject!= rampObject) return;
        // currentBlockIndex only rises after the reaction delay. Several hits inside that delay
        // can each start a break, and the check after the wait stops the extra ones.
        StartCoroutine(currentBlockIndex >= totalCount ? canNotBreak() : BreakingBlock());
      

        IEnumerator BreakingBlock()
        {
            // Needs at least one entry in remainingBlocks. The effect takes the block's x and y
            // and this behaviour's own z.
            var vfxPosition = remainingBlocks[0].position;
            vfxPosition = new Vector3(vfxPosition.x, vfxPosition.y, position.z);
            var vfx = Instantiate(TorsaraApplicationSettings.Instance.data.brickBreakingVfx, vfxPosition,
                Quaternion.identity);
            vfx.transform.parent = backpack.transform;
            vfx.transform.localScale = Vector3.one * 0.5f;
            vfx.transform.Rotate(90f, 0f, 0f, Space.Self);
        
            Destroy(vfx, 2f);
            yield return new WaitForSeconds(TorsaraApplicationSettings.Instance.data.playerReactionTime);
            // A hit that started earlier may have finished the gate during the wait, so the count
            // is checked again before anything changes.
            if (currentBlockIndex >= totalCount)
            {
                StartCoroutine(canNotBreak());
                yield break;
            }
            
            // Removing from the front keeps index 0 pointing at the next block to break.
            remainingBlocks[0].transform.DOScaleY(0f, 0.2f);
            // The last block stays in the list for the finishing animation below.
            if (remainingBlocks.Count > 1) remainingBlocks.RemoveAt(0);
            currentBlockIndex++;
            Debug.Log("current Block Index"+currentBlockIndex);
            // With addSpeed 4, the third break gives 3 / 4 = 0.75, the text shows 1 and the bar
            // fills to 0.75.
            float percentage = (float)currentBlockIndex / rampObject.addSpeed;
            Debug.Log(totalCount+" "+percentage);
            textMesh.text = (rampObject.addSpeed - currentBlockIndex).ToString();
            fillImage.DOFillAmount(percentage, 0.2f);
            var vfx1 = Instantiate(TorsaraApplicationSettings.Instance.data.brickBreakingVfx,vfxPosition,
                Quaternion.identity);
            vfx1.transform.parent = backpack.transform;
            vfx1.transform.localScale = Vector3.one * 0.5f;
            vfx1.transform.Rotate(90f, 0f, 0f, Space.Self);
            Destroy(vfx1, 2f);
            if (percentage >= 1)
            {
                Debug.Log("Diong fight");
                // Stops the shrink just started on this last block so it can grow to 1.5 before
                // every remaining block shrinks and is deactivated.
                remainingBlocks[0].transform.DOKill();
                remainingBlocks[0].transform.DOScale(Vector3.one * 1.5f, 0.3f).onComplete = () =>
                {
                    remainingBlocks.ForEach(block =>
                    {
                        block.transform.DOScaleY(0f, 0.2f).onComplete = () => { block.gameObject.SetActive(false); };
                    });
                };
                yield return new WaitForSeconds(0.3f);
                Destroy(remainingBlocks[0].gameObject);
            }
          
        }

        // Waits 0.2 s, fades the ramp object's progress colour to red over 0.2 s, then back to
        // white over 0.1 s.
        IEnumerator canNotBreak()
        {
            yield return new WaitForSeconds(0.2f);
            rampObject.maxProgress.DOColor(Color.red,0.2f);
            yield return new WaitForSeconds(0.2f);
            rampObject.maxProgress.DOColor(Color.white,0.1f);
        }
        
    }

    /// <summary>
    /// Collection is also broadcast, so it is filtered to this gate's ramp object before the base
    /// collected handling runs.
    /// </summary>
    public override void OnCollectRampObject(RampObject rampObject)
    {
        
        if (this.rampObject!= rampObject) return;
        Debug.Log(transform.name + " Is Collected");
        OnCollected();
    }

    /// <summary>
    /// Sets the display from a broken fraction between 0 and 1. With 5 blocks and 0.5 broken,
    /// Mathf.RoundToInt rounds 2.5 to 2, so the text shows 3. The bar is set to 1 minus the
    /// fraction, the opposite direction from the per-hit fill.
    /// </summary>
    private void BreakBlockes(float brokenPercentage)
    {
        Debug.Log(brokenPercentage);
        textMesh.text = (totalCount - Mathf.RoundToInt(brokenPercentage * totalCount)).ToString();
        fillImage.DOFillAmount(1 - brokenPercentage, 0.2f);
        if (brokenPercentage >= 1)
        {
            Debug.Log("Dark Bool");
            // Only this first access is null-conditional. The next line still indexes the list
            // directly.
            remainingBlocks[0]?.transform.DOKill();
            remainingBlocks[0].transform.DOScale(Vector3.one * 1.5f, 0.3f).onComplete = () =>
            {
                remainingBlocks.ForEach(block =>
                {
                    block.transform.DOScaleY(0f, 0.2f).onComplete = () => { block.gameObject.SetActive(false); };
                });
            };
        }
        
    }
}
