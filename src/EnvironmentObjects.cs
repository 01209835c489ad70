/*
 * Scatters randomly placed decorative sprites in two layers, top and bottom, each under its own
 * entry in parents. Initialize destroys the objects from the previous call, sizes the arrays for
 * the sides that are on, and fills both layers; InstantiateObjectsTop and InstantiateObjectsBottom
 * refill one layer at the current size. Each object gets a random x within its side's border pair
 * and a random y between borderBottom and borderTop. Nothing is created while enabled is false.
 */
using UnityEngine;
public class EnvironmentObjects : MonoBehaviour {
    /// <summary>
    /// Gates every creation method; this field belongs to this class and is separate from the
    /// component's own enabled switch.
    /// </summary>
    public bool enabled= false;
    public int maxObjects;
    public GameObject sampleObj;
    public GameObject[] parents;
    public float borderTop;
    public float borderBottom;
    public float borderLL;
    public float borderLR;
    public float borderRL;
    public float borderRR;
    public bool objectsOnLeft;
    public bool objectsOnRight;

    public Sprite[] sprites;
    public GameObject[] objectsTop;
    public GameObject[] objectsBottom;

    /// <summary>
    /// Slot count from the last Initialize; it is 0 before the first call, so the first cleanup
    /// loop destroys nothing.
    /// </summary>
    private int arraySize;
    private NonCommonElements[] nonCommon;

    public void SetLeftObj(bool val){
        objectsOnLeft= val;
    }

    public void SetRightObj(bool val){
        objectsOnRight = val;
    }

    /// <summary>
    /// Must be set before any objects are created, because CreateSide reads its Length.
    /// </summary>
    public void SetLessCommonObj(NonCommonElements[] nonCommon){
        this.nonCommon = nonCommon;
    }
    
    /// <summary>
    /// New sprites rebuild both layers at once.
    /// </summary>
    public void SetSprites(Sprite[] newSprites){
        if(enabled){
            sprites = newSprites;
            Initialize();
        }
    }

    public void Initialize () {
        if(enabled){
            // With both sides on, each array holds maxObjects per side. For example, maxObjects 5
            // gives 10 slots: left fills 0–4 and right fills 5–9. Objects of an earlier call go first.
            for(int i= 0;i<arraySize;i++){
                Destroy(objectsTop[i]);
                Destroy(objectsBottom[i]);
            }
            arraySize= objectsOnLeft && objectsOnRight? maxObjects*2 : maxObjects;
            objectsTop = new GameObject[arraySize];
            objectsBottom = new GameObject[arraySize];
            InstantiateObjects();
        }
    }
    
    void InstantiateObjects () {
        if(enabled){
            CreateObjects(0); //TOP
            CreateObjects(1); //BOTTOM
        }
    }

    /// <summary>
    /// Refreshes only the top layer and keeps the slot count set by the last Initialize.
    /// </summary>
    public void InstantiateObjectsTop () {
        if(enabled){
            for(int i= 0;i<arraySize;i++){
                Destroy(objectsTop[i]);
            }
            objectsTop = new GameObject[arraySize];
            CreateObjects(0); //TOP
        }
    }

    public void InstantiateObjectsBottom () {
        if(enabled){
            for(int i= 0;i<arraySize;i++){
                Destroy(objectsBottom[i]);
            }
            objectsBottom = new GameObject[arraySize];
            CreateObjects(1); //BOTTOM
        }
    }

    public void CreateObjects (int j) {
        // With neither side on, nothing is created and the arrays keep their null slots.
        if(objectsOnLeft && objectsOnRight){
            CreateSide(0,j);
            CreateSide(1,j);
        }
        else if(objectsOnLeft){
            CreateSide(0,j);
        }
        else if(objectsOnRight){
            CreateSide(1,j);
        }
    }

    private void CreateSide (int k,int j) {
        // k 0 is the left side and 1 the right; j 0 is the top layer and 1 the bottom.
        float povMin = k ==0?borderLL:borderRL;
        float povMax = k ==0?borderLR:borderRR;

        // With only one side on, that side fills slots 0 to maxObjects-1.
        int arrMin = 0,arrMax = maxObjects;
        if(objectsOnLeft && objectsOnRight){
            switch(k){
                case 0:
                    arrMin=0;
                    arrMax=maxObjects;
                    break;
                case 1:
                    arrMin=maxObjects;
                    arrMax=arraySize;
                    break;
            }
        }
        for(int i = arrMin; i<arrMax;i++){
            float ex = Random.Range(povMin,povMax);
            float why = Random.Range(borderBottom,borderTop);
            // Set after parenting, so the position is local to the layer parent, half a unit below
            // this object's local z.
            Vector3 pos = new Vector3(ex,why,transform.localPosition.z -0.5f);
            GameObject temp = (GameObject)Instantiate(sampleObj,new Vector3(0,0,0),Quaternion.identity);
            temp.transform.parent = parents[j].transform;
            temp.transform.localPosition = pos;
            // First picks one rare entry uniformly, then keeps it with that entry's probability.
            // For example, a probability of 0.2 gives its sprite one time in five when it is
            // picked; otherwise a common sprite is used. Only rare sprites change sortingOrder.
            if(nonCommon.Length>0){
                NonCommonElements selection = nonCommon[Random.Range(0,nonCommon.Length)];
                if(Random.Range(0.0f,1.0f) < selection.probabilityOfAppeareance){
                    temp.GetComponent<SpriteRenderer>().sprite = selection.sprite;
                    temp.GetComponent<SpriteRenderer>().sortingOrder = selection.positionInZ;
                }
                else{
                    temp.GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0,sprites.Length)];
                }
            }
            else{
                temp.GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0,sprites.Length)];
            }
            if(j==0){
                objectsTop[i] = temp;
            }
            else{
                objectsBottom[i] = temp;
            }
        }
    }
}
