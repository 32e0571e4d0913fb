/*
 * Builds the move-by-pivots example scene from code: a camera, then three test rigs, then the
 * demos and the renderer snapper. Each rig is a parent object holding a child that carries the
 * measured component (a box collider, a circle collider or a sprite renderer). A separate object
 * holds the test component, which is handed that component, a target object and the parent.
 * BuildDemos and BuildRendererSnap share no objects with the rigs or with each other. Every
 * reference is set by assigning public fields right after the objects are created.
 */
using Assets.Cyborg_Assets.Object_Edges_2D;
using Assets.Move_By_Pivots.Examples.example_scripts;
using com.cyborgAssets.MoveByPivots;
using UnityEngine;

namespace Player.Scenes
{
    /// <summary>
    /// The move-by-pivots example: a box, a circle and a sprite with their test components, targets
    /// and parents; the ladder, falling ball and teleporting car demos with their prefabs and tiles;
    /// and the renderer snapper with its two renderers.
    /// </summary>
    public static class MoveByPivotsScene
    {
        public static void Build()
        {
            // The camera sits 10 units back along z, looking at the z = 0 plane where every object
            // here is placed.
            Art.MainCamera(new Vector3(0f, 0f, -10f), true);

            GameObject boxParent = Art.Object("BoxParent", new Vector3(-4f, 0f, 0f));
            // Box starts at the same position as BoxParent.
            GameObject box = Art.Object("Box", new Vector3(-4f, 0f, 0f), boxParent.transform);
            // With x scale 2 and a collider of size (1, 2) offset by 0.5, the collider spans local
            // x 0 to 1, which is world width 2 and height 2. Its centre is 1 unit right of the
            // pivot, so the transform's position sits on the collider's left edge, not its centre.
            box.transform.localScale = new Vector3(2f, 1f, 1f);
            BoxCollider2D boxCollider = box.AddComponent<BoxCollider2D>();
            boxCollider.size = new Vector2(1f, 2f);
            boxCollider.offset = new Vector2(0.5f, 0f);
            // The test component lives on its own object at the origin, not on the box, so it
            // reaches the box only through these fields.
            Box2DMoveByPivotsTest boxTest = Art.Object("BoxTest", Vector3.zero).AddComponent<Box2DMoveByPivotsTest>();
            boxTest.myCollider2D = boxCollider;
            boxTest.targetGO = Art.Object("BoxTarget", new Vector3(1f, 1f, 0f));
            // topParent is the parent object, not the child that owns the collider.
            boxTest.topParent = boxParent;

            GameObject circleParent = Art.Object("CircleParent", new Vector3(0f, -3f, 0f));
            GameObject circle = Art.Object("Circle", new Vector3(0f, -3f, 0f), circleParent.transform);
            // Uniform scale 2 with radius 0.5 gives a world radius of 1, centred on the pivot
            // since no offset is set.
            circle.transform.localScale = new Vector3(2f, 2f, 1f);
            CircleCollider2D circleCollider = circle.AddComponent<CircleCollider2D>();
            circleCollider.radius = 0.5f;
            Circle2dMoveByPivotsTest circleTest = Art.Object("CircleTest", Vector3.zero).AddComponent<Circle2dMoveByPivotsTest>();
            circleTest.myCircleCollider2D = circleCollider;
            circleTest.targetGO = Art.Object("CircleTarget", new Vector3(2f, 2f, 0f));
            circleTest.topParent = circleParent;

            GameObject spriteParent = Art.Object("SpriteParent", new Vector3(4f, 0f, 0f));
            GameObject sprite = Art.Object("Sprite", new Vector3(4f, 0f, 0f), spriteParent.transform);
            // Unlike the box and circle, Sprite keeps its default unit scale, so the rig measures
            // the renderer's own bounds.
            SpriteRenderer spriteRenderer = sprite.AddComponent<SpriteRenderer>();
            spriteRenderer.sprite = Art.Sprite("sprite", 200, 100);
            SpriteMoveByPivotsTest spriteTest = Art.Object("SpriteTest", Vector3.zero).AddComponent<SpriteMoveByPivotsTest>();
            spriteTest.mySpriteRenderer = spriteRenderer;
            spriteTest.targetGO = Art.Object("SpriteTarget", new Vector3(-2f, 3f, 0f));
            spriteTest.topParent = spriteParent;

            BuildDemos();
            BuildRendererSnap();
        }

        static void BuildDemos()
        {
            // Ground is 4 by 1 at y -6 and goes to the ladder demo. Tile is 2 by 1 at (6, -4) and
            // is shared by the falling ball and teleport demos.
            GameObject ground = Art.Object("Ground", new Vector3(0f, -6f, 0f));
            BoxCollider2D groundCollider = ground.AddComponent<BoxCollider2D>();
            groundCollider.size = new Vector2(4f, 1f);
            GameObject tile = Art.Object("Tile", new Vector3(6f, -4f, 0f));
            BoxCollider2D tileCollider = tile.AddComponent<BoxCollider2D>();
            tileCollider.size = new Vector2(2f, 1f);

            // The step is made with NewPrefab rather than Art.Object. It carries a box collider, a
            // circle collider and a sprite.
            GameObject step = UnityStandIn.EngineLoop.NewPrefab("LadderStep");
            step.AddComponent<BoxCollider2D>();
            step.AddComponent<CircleCollider2D>();
            step.AddComponent<SpriteRenderer>().sprite = Art.Sprite("step", 100, 100);
            LadderDemo ladder = Art.Object("LadderDemo", Vector3.zero).AddComponent<LadderDemo>();
            ladder.ladderStepPrefab = step;
            ladder.groundRef = groundCollider;

            GameObject ball = UnityStandIn.EngineLoop.NewPrefab("Ball");
            // The ball prefab has only a circle collider of radius 0.5.
            ball.AddComponent<CircleCollider2D>().radius = 0.5f;
            FallingBallDemo falling = Art.Object("FallingBallDemo", Vector3.zero).AddComponent<FallingBallDemo>();
            falling.tile = tileCollider;
            falling.ballPrefab = ball;

            GameObject car = Art.Object("Car", new Vector3(-6f, 4f, 0f));
            // The body sits 0.5 above the car root, and both wheels sit 0.25 below it, at x -7 and
            // -5.
            Art.Object("Body", new Vector3(-6f, 4.5f, 0f), car.transform).AddComponent<SpriteRenderer>().sprite = Art.Sprite("body", 300, 100);
            GameObject backWheel = Art.Object("BackWheel", new Vector3(-7f, 3.75f, 0f), car.transform);
            SpriteRenderer backWheelRenderer = backWheel.AddComponent<SpriteRenderer>();
            backWheelRenderer.sprite = Art.Sprite("wheel", 50, 50);
            Art.Object("FrontWheel", new Vector3(-5f, 3.75f, 0f), car.transform).AddComponent<SpriteRenderer>().sprite = Art.Sprite("wheel", 50, 50);
            TeleportCarDemo teleport = Art.Object("TeleportCarDemo", Vector3.zero).AddComponent<TeleportCarDemo>();
            teleport.carTopParent = car;
            // Only the back wheel's renderer is kept and handed to the demo; the front wheel is
            // never referenced.
            teleport.carBackWheel = backWheelRenderer;
            teleport.targetTile = tileCollider;
        }

        static void BuildRendererSnap()
        {
            GameObject targetObject = Art.Object("RendererTarget", new Vector3(0f, 6f, 0f));
            // The target is a 2 by 2 by 2 mesh at (0, 6), giving the snapper 3D renderer bounds.
            targetObject.AddComponent<MeshFilter>().sharedMesh = Art.Mesh("cube", new Vector3(2f, 2f, 2f));
            MeshRenderer target = targetObject.AddComponent<MeshRenderer>();

            GameObject parent = Art.Object("RendererParent", new Vector3(-5f, 3f, 0f));
            GameObject mine = Art.Object("RendererMine", new Vector3(-5f, 3f, 0f), parent.transform);
            mine.AddComponent<SpriteRenderer>().sprite = Art.Sprite("mine", 100, 100);
            // Here the snapping component sits on the sprite object itself, unlike the test rigs
            // above.
            RendererMoveByPivotsMono snap = mine.AddComponent<RendererMoveByPivotsMono>();
            snap.targetRenderer = target;
        }
    }
}
