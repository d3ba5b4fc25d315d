/*
 * A gate that counts down its blocks as the matching ramp object hits it, with a start count taken
 * from subtractSpeed. Each hit waits for the reaction delay and then breaks one block from the
 * back of the list. It then updates the counter and fill bar and spawns debris effects. When all
 * blocks are gone, the remaining block pops and everything shrinks away. Further hits flash the
 * ramp object's progress colour red.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Ramp_Speed_Gate_Behaviour : TorsaraBehaviour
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

    public override void Awake()
    {
        base.Awake();
        totalCount = 0;
        // subtractSpeed is read once here. If it is zero, every hit goes to the red flash.
        totalCount = rampObject.subtractSpeed;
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
        Debug.Log("range gate hit");
        if (this.rampObject!= rampObject) return;
        // The break count only rises after the reaction delay, so hits close together can each
        // start a break. The check after the wait keeps the count from going past the total.
        StartCoroutine(currentBlockIndex >= totalCount ? canNotBreak() : BreakingBlock());
      


        IEnumerator BreakingBlock()
        {
            Debug.Log("called");
            // The effect is placed at the first block's x and y even though blocks are removed
            // from the back.
            var vfxPosition = remainingBlocks[0].position;
            vfxPosition = new Vector3(vfxPosition.x, vfxPosition.y, position.z);
            var vfx = Instantiate(TorsaraApplicationSettings.Instance.data.brickBreakingVfx, vfxPosition,
                Quaternion.identity);
            vfx.transform.parent = backpack.transform;
            vfx.transform.localScale = Vector3.one * 0.5f;
            vfx.transform.Rotate(90f, 0f, 0f, Space.Self);
            
            Destroy(vfx, 2f);
            yield return new WaitForSeconds(TorsaraApplicationSettings.Instance.data.playerReactionTime);
            
            // Another hit may have broken the final block during the wait, so the total is checked
            // again.
            if (currentBlockIndex >= totalCount)
            {
                StartCoroutine(canNotBreak());
                yield break;
            }
            // Blocks break from the end of the list, leaving index 0 as the one used for the final
            // pop.
            remainingBlocks[remainingBlocks.Count -1].transform.DOScaleY(0f,0.2f);
            // The last block stays in the list for the finishing animation below.
            if (remainingBlocks.Count > 1) remainingBlocks.RemoveAt(remainingBlocks.Count - 1);
            currentBlockIndex++;
            Debug.Log("current Block Index"+currentBlockIndex);
            // With subtractSpeed 3, the second break gives 2 / 3 ≈ 0.67 and the text shows 1.
            float percentage = (float)currentBlockIndex / rampObject.subtractSpeed;
            textMesh.text = (rampObject.subtractSpeed - currentBlockIndex).ToString();
            fillImage.DOFillAmount(percentage, 0.2f);
            var vfx1 = Instantiate(TorsaraApplicationSettings.Instance.data.brickBreakingVfx,vfxPosition,
                Quaternion.identity);
            
            vfx1.transform.parent = backpack.transform;
            vfx1.transform.localScale = Vector3.one * 0.5f;
            vfx1.transform.Rotate(90f, 0f, 0f, Space.Self);
            Destroy(vfx1, 2f);
            if (percentage >= 1)
            {
                // Cancels any running tween on the remaining block before growing it to 1.5. When
                // that finishes, each remaining block shrinks in y and is deactivated.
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
        
        // Unlike the other gate, there is no delay before the red flash. It fades to red over 0.2
        // s, waits 0.2 s, then fades back to white over 0.1 s.
        IEnumerator canNotBreak()
        {
            rampObject.maxProgress.DOColor(Color.red,0.2f);
            yield return new WaitForSeconds(0.2f);
            rampObject.maxProgress.DOColor(Color.white,0.1f);
        }
    }

    public override void OnCollectRampObject(RampObject rampObject)
    {
        
        // Ignores collection events for other ramp objects.
        if (this.rampObject!= rampObject) return;
        Debug.Log(transform.name + " Is Collected");
        OnCollected();
    }
    

    /// <summary>
    /// Maps a broken fraction to the remaining count and an inverse fill. With 4 blocks and 0.25
    /// broken, the text shows 3 and the bar 0.75.
    /// </summary>
    private void BreakBlockes(float brokenPercentage)
    {
        textMesh.text = (totalCount - Mathf.RoundToInt(brokenPercentage * totalCount)).ToString();
        fillImage.DOFillAmount(1 - brokenPercentage, 0.2f);
        if (brokenPercentage >= 1)
        {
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
