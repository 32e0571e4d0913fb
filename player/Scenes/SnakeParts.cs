using System;
using System.Collections.Generic;
using Assets.com.cyborgAssets.shop;
using Assets.com.DalteNo.snakeIO.energy;
using Assets.com.DalteNo.snakeIO.enums;
using Assets.com.DalteNo.snakeIO.scriptableObjects;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using UnityEngine;
using UnityStandIn;

namespace Player.Scenes
{
    /// <summary>
    /// Everything snake-shaped of the game scene: the skins (head and body prefabs), the size table,
    /// the energy pellet prefabs and skins, and the scene snakes themselves (SnakePartsSnake.cs).
    /// The assets are made once a run, like SceneAssets, and dropped by Clear.
    /// <para>
    /// Layers (the stand-in names no project layers, so these are numbers): 8 snakes (head colliders
    /// and body parts), 9 energy, 10 walls; the mouth-opening trigger is on Unity's "Ignore Raycast"
    /// (2) so the AI's probes and the safe-spawn check never see it.
    /// </para>
    /// </summary>
    public static partial class SnakeParts
    {
        public const int SnakeLayer = 8;
        public const int EnergyLayer = 9;
        public const int WallLayer = 10;
        public const int OpenHeadTriggerLayer = 2;

        public const string BodyPartTag = "SnakeBodyPart";
        public const string EatableTag = "IOEatableObject";

        /// <summary>The skin a snake wears before any is applied (the local player until Play).</summary>
        public const string DefaultSkinName = "Green";

        static readonly Dictionary<string, UnityEngine.Object> loaded = new Dictionary<string, UnityEngine.Object>();

        public static void Clear()
        {
            loaded.Clear();
        }

        static T Get<T>(string key, Func<T> create) where T : UnityEngine.Object
        {
            if (!loaded.TryGetValue(key, out UnityEngine.Object asset) || asset == null)
            {
                asset = create();
                loaded[key] = asset;
            }
            return (T)asset;
        }

        static T Asset<T>(string name) where T : ScriptableObject
        {
            T asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        static Material Mat(string name, Color color)
        {
            return new Material((Shader)null) { name = name, color = color };
        }

        /// <summary>A child at a local position, on the parent's layer.</summary>
        static GameObject Child(string name, Transform parent, Vector3 localPosition)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.transform.localPosition = localPosition;
            go.layer = parent.gameObject.layer;
            return go;
        }

        /// <summary>A blank mesh of that size with a renderer of that material.</summary>
        static MeshRenderer Model(GameObject go, Vector3 size, Material material)
        {
            go.AddComponent<MeshFilter>().sharedMesh = Art.Mesh(go.name, size);
            MeshRenderer renderer = go.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = material;
            return renderer;
        }

        #region skins

        /// <summary>
        /// Seven skins, all in the AI's list: Green (hides on the green ground), Blue, Red, Dragon
        /// (bigger head), Black (hides on the black ground), Gold, Silver (hides on the white ground).
        /// </summary>
        public static SnakeSkinsListSO Skins()
        {
            return Get("SnakeSkinsList", () =>
            {
                SnakeSkinsListSO skins = Asset<SnakeSkinsListSO>("SnakeSkinsList");
                skins.list = new List<SnakeSkinSO>
                {
                    Skin("Green", new Color(0.2f, 0.8f, 0.2f), ColorsEnum.Green, Color.white, 1f),
                    Skin("Blue", new Color(0.2f, 0.45f, 1f), ColorsEnum.Blue, Color.white, 1f),
                    Skin("Red", new Color(0.9f, 0.15f, 0.15f), ColorsEnum.None, Color.white, 1f),
                    Skin("Dragon", new Color(0.55f, 0.1f, 0.75f), ColorsEnum.None, Color.yellow, 1.25f),
                    Skin("Black", new Color(0.1f, 0.1f, 0.1f), ColorsEnum.Black, Color.white, 1f),
                    Skin("Gold", new Color(1f, 0.8f, 0.1f), ColorsEnum.None, Color.white, 1f),
                    Skin("Silver", new Color(0.8f, 0.8f, 0.85f), ColorsEnum.White, Color.black, 1f),
                };
                // Unity would have filled it in OnEnable; an asset made outside a scene build ran
                // OnEnable before the list was set.
                skins.temporaryList = new List<SnakeSkinSO>(skins.list);
                return skins;
            });
        }

        /// <summary>One skin of Skins() by name (Green, Blue, Red, Dragon, Black, Gold, Silver); null if none.</summary>
        public static SnakeSkinSO Skin(string name)
        {
            foreach (SnakeSkinSO skin in Skins().list)
            {
                if (skin.name == name) return skin;
            }
            return null;
        }

        /// <summary>
        /// The skin a shop item puts on the local player: the skin of the item's save id, Classic
        /// being Green (the shop's items are Classic, Blue, Red, Gold, Silver); Green for any other.
        /// </summary>
        public static SnakeSkinSO SkinForShopItem(string uniqueSaveID)
        {
            return Skin(uniqueSaveID) ?? Skin(DefaultSkinName);
        }

        /// <summary>Gives every shop item without one its snake skin (SnakeSkinModule.ApplySelectedShopSkin reads it).</summary>
        public static void LinkShopSkins(ShopItems shop)
        {
            if (shop == null || shop.shopItemsList == null) return;
            foreach (ShopSingleItem item in shop.shopItemsList)
            {
                if (item != null && item.snakeIOSkinSO == null) item.snakeIOSkinSO = SkinForShopItem(item.uniqueSaveID);
            }
        }

        static SnakeSkinSO Skin(string name, Color color, ColorsEnum hidesOn, Color outline, float headScale)
        {
            return Get("Skin" + name, () =>
            {
                SnakeSkinSO skin = Asset<SnakeSkinSO>(name);
                Material material = Mat("Snake" + name, color);
                skin.headPrefab = SkinHeadPrefab(name + "Head", material, headScale);
                skin.bodyPrefab = BodyPrefab(name + "Body", material);
                skin.color = color;
                skin.colorToPreventGroundVisibility = hidesOn;
                skin.headOutlineColor = outline;
                skin.spawnDistance = 1f;
                skin.spawnDistanceIncrement = 0.1f;
                return skin;
            });
        }

        /// <summary>The head model of a skin: a 1x1x1 mesh in the skin's colour, with its head refs.</summary>
        static GameObject SkinHeadPrefab(string name, Material material, float scale)
        {
            GameObject head = EngineLoop.NewPrefab(name);
            head.layer = SnakeLayer;
            head.transform.localScale = Vector3.one * scale;
            SkinHeadModel(head, material);
            return head;
        }

        static void SkinHeadModel(GameObject go, Material material)
        {
            go.AddComponent<SnakeSkin_3DModelHeadRefs>().headMeshRenderer = Model(go, Vector3.one, material);
        }

        /// <summary>
        /// A body part: a trigger sphere (so heads, the AI probes and the spawn check see it, and
        /// nothing pushes it), tagged SnakeBodyPart on the snake layer, and its mesh as a child so
        /// the eating and kill pulses scale the mesh, not the part.
        /// </summary>
        static GameObject BodyPrefab(string name, Material material)
        {
            GameObject body = EngineLoop.NewPrefab(name);
            body.tag = BodyPartTag;
            body.layer = SnakeLayer;
            SphereCollider collider = body.AddComponent<SphereCollider>();
            collider.radius = 0.5f;
            collider.isTrigger = true;
            Assets.com.DalteNo.snakeIO.snake.SnakeBodyPart part = body.AddComponent<Assets.com.DalteNo.snakeIO.snake.SnakeBodyPart>();
            part.isHead = false;
            part.colliderMine = collider;
            part.bodyMeshRenderer = Model(Child("Mesh", body.transform, Vector3.zero), Vector3.one, material);
            return body;
        }

        #endregion

        #region size

        /// <summary>
        /// Six size levels: at 0, 100, 300, 600, 1000 and 1500 points, scale 1 to 2 in steps of
        /// 0.2; the follow distance grows with the scale and the camera moves back 2 units a level.
        /// </summary>
        public static SnakeSizeListSO SizeTable()
        {
            return Get("SnakeSizeList", () =>
            {
                SnakeSizeListSO table = Asset<SnakeSizeListSO>("SnakeSizeList");
                long[] thresholds = { 0, 100, 300, 600, 1000, 1500 };
                table.list = new List<SnakeSizeSO>();
                for (int i = 0; i < thresholds.Length; i++)
                {
                    float scale = 1f + 0.2f * i;
                    SnakeSizeSO size = Asset<SnakeSizeSO>("SnakeSize" + i);
                    size.pointsThreshold = thresholds[i];
                    size.scale = Vector3.one * scale;
                    size.minDistanceToHead = 0.25f * scale;
                    size.minRecordDistance = 0.1f * scale;
                    size.distanceBetweenPieces = 1f * scale;
                    size.cameraLocalZTranslation = -11f - 2f * i;
                    size.particleStartSpeed = 2f + 0.5f * i;
                    size.particleStartSize = 2f + 0.3f * i;
                    table.list.Add(size);
                }
                return table;
            });
        }

        #endregion

        #region energy

        /// <summary>
        /// An energy pellet prefab: a trigger sphere of that diameter tagged IOEatableObject on the
        /// energy layer, with EnergyModule, EnergySkinModule and IOEatableObject worth that many
        /// points; the mesh is the child "Art", which the eater tweens into its mouth.
        /// </summary>
        public static GameObject EnergyPrefab(string name, int points, float size)
        {
            return Get("Energy" + name, () =>
            {
                GameObject energy = EngineLoop.NewPrefab(name);
                energy.tag = EatableTag;
                energy.layer = EnergyLayer;
                SphereCollider collider = energy.AddComponent<SphereCollider>();
                collider.radius = size * 0.5f;
                collider.isTrigger = true;

                GameObject art = Child("Art", energy.transform, Vector3.zero);
                MeshRenderer renderer = Model(art, Vector3.one * size, Get("EnergyMaterial", () => Mat("EnergyDefault", Color.white)));

                EnergyModule module = energy.AddComponent<EnergyModule>();
                EnergySkinModule skin = energy.AddComponent<EnergySkinModule>();
                Assets.com.cyborgAssets.packs.ioPack.eat.IOEatableObject eatable = energy.AddComponent<Assets.com.cyborgAssets.packs.ioPack.eat.IOEatableObject>();
                module.energySkinModule = skin;
                module.iOEatableObject = eatable;
                skin.energyModule = module;
                skin.renderers = new Renderer[] { renderer };
                eatable.points = points;
                eatable.artTransform = art.transform;
                eatable.colliderMine = collider;
                return energy;
            });
        }

        /// <summary>An energy skin group: small, medium and large skins with materials of that colour.</summary>
        public static EnergySkinGroupSO EnergySkins(string name, Color color)
        {
            return Get("EnergySkins" + name, () =>
            {
                EnergySkinGroupSO group = Asset<EnergySkinGroupSO>(name);
                group.smallEnergy = EnergySkin(name + "Small", color);
                group.mediumEnergy = EnergySkin(name + "Medium", color);
                group.largeEnergy = EnergySkin(name + "Large", color);
                return group;
            });
        }

        static EnergySkinSO EnergySkin(string name, Color color)
        {
            EnergySkinSO skin = Asset<EnergySkinSO>(name);
            skin.material = Mat(name, color);
            return skin;
        }

        #endregion
    }
}
