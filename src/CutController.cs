/*
 * Cuts a circular polygon out of destructible 2D objects wherever a touch signal arrives. Awake
 * builds the cut shape from polygonSize and edgeCount, and Start subscribes to SignalTouch through
 * the injected SignalBus. Each signal moves the shape to the signal's two positions and destroys
 * by that polygon on destructionLayer.
 */
using UnityEngine;
using Zenject;


public class CutController : MonoBehaviour
{
    [Inject] SignalBus signalBus;

    public static LinearCut linearCutLine = new LinearCut();
    CircleCutPolygon cutPolygon;
    static Pair2D linearPair = Pair2D.Zero();
    Vector2D pointsList;

    public Destruction2DLayer destructionLayer = Destruction2DLayer.Create();
    public int edgeCount = 30;

    public Polygon2D.PolygonType polygonType = Polygon2D.PolygonType.Circle;
    public float polygonSize = 1f;

    private void Awake()
    {
        // Built once in Awake, so changing polygonSize or edgeCount afterwards does not change the
        // cut shape.
        cutPolygon = new CircleCutPolygon(polygonSize, edgeCount);
    }

    // Start is called before the first frame update
    void Start()
    {
        signalBus.Subscribe<SignalTouch>(OnSignalTouch);
    }

    void PolygonSlice(Vector2 posA, Vector2 posB)
    {
        cutPolygon.Update(posA, posB);
        // Each touch wraps the updated points in a new Polygon2D.
        Destruction2D.DestroyByPolygonAll(new Polygon2D() { pointsList = cutPolygon.GetPoints() }, destructionLayer);
    }

    void OnSignalTouch(SignalTouch touch)
    {
        PolygonSlice(touch.posA, touch.posB);
    }
}
