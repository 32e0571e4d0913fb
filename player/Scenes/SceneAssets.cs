using System;
using System.Collections.Generic;
using Assets.com.cyborgAssets.shop;
using UnityEngine;

namespace Player.Scenes
{
    /// <summary>
    /// The project's assets: each is made once a run and shared by every scene that uses it, as
    /// Unity loads one copy of an asset however many scenes refer to it.
    /// </summary>
    public static class SceneAssets
    {
        static readonly Dictionary<string, UnityEngine.Object> loaded = new Dictionary<string, UnityEngine.Object>();

        public static void Clear()
        {
            loaded.Clear();
        }

        static T Get<T>(string name, Func<T> create) where T : UnityEngine.Object
        {
            if (!loaded.TryGetValue(name, out UnityEngine.Object asset) || asset == null)
            {
                asset = create();
                asset.name = name;
                loaded[name] = asset;
            }
            return (T)asset;
        }

        /// <summary>
        /// The shop catalogue: a free starting item, two coin items (one dearer than the starting
        /// 120 coins), and two items unlocked by the points achievement at 50 and 100 points.
        /// </summary>
        public static ShopItems ShopItems()
        {
            return Get("ShopItems", () =>
            {
                ShopItems shop = ScriptableObject.CreateInstance<ShopItems>();
                Art.Set(shop, "_coins", 120);
                shop.shopItemsList = new List<ShopSingleItem>
                {
                    Item("Classic", 0, null, 0, startSelected: true),
                    Item("Blue", 50, null, 0),
                    Item("Red", 500, null, 0),
                    Item("Gold", 0, "Points_Achievement", 100),
                    Item("Silver", 0, "Points_Achievement", 50),
                };
                shop.achievementTypesList = new List<AchievementType>
                {
                    new AchievementType
                    {
                        uniqueSaveID = "Points_Achievement",
                        descriptionBeforeValue = "Score",
                        descriptionAfterValue = "points",
                        showSumOfTotalText = true,
                        savedData = new AchievementTypeSavedData(),
                    },
                };
                return shop;
            });
        }

        /// <summary>The AI names list.</summary>
        public static Assets.com.cyborgAssets.ioGames.nameGenerators.nameFromList.NameFromListGeneratorCyborg AINames()
        {
            return Get("AINames", () =>
            {
                var names = ScriptableObject.CreateInstance<Assets.com.cyborgAssets.ioGames.nameGenerators.nameFromList.NameFromListGeneratorCyborg>();
                Art.Set(names, "list", new List<string> { "Ana", "Bo", "Cy", "Dee", "Eli", "Fox", "Gus" });
                return names;
            });
        }

        /// <summary>The energy looks, one a ground: black ground (yellow energy), green ground (pink), white ground (blue).</summary>
        public static Assets.com.DalteNo.snakeIO.energy.EnergySkinGroupsList EnergySkinGroups()
        {
            return Get("EnergySkinGroups", () =>
            {
                var groups = ScriptableObject.CreateInstance<Assets.com.DalteNo.snakeIO.energy.EnergySkinGroupsList>();
                groups.list.Add(SnakeParts.EnergySkins("YellowEnergy", Color.yellow));
                groups.list.Add(SnakeParts.EnergySkins("PinkEnergy", new Color(1f, 0.4f, 0.7f)));
                groups.list.Add(SnakeParts.EnergySkins("BlueEnergy", Color.blue));
                return groups;
            });
        }

        /// <summary>The skins the game had before the newer ones: what the RemoveNewAISkins cohort gives the AI.</summary>
        public static Assets.com.DalteNo.snakeIO.snakeSkins.SnakeSkinsListSO OldSkins()
        {
            return Get("OldSnakeSkinsList", () =>
            {
                var skins = ScriptableObject.CreateInstance<Assets.com.DalteNo.snakeIO.snakeSkins.SnakeSkinsListSO>();
                skins.list = new List<Assets.com.DalteNo.snakeIO.snakeSkins.SnakeSkinSO> { SnakeParts.Skin("Green"), SnakeParts.Skin("Blue"), SnakeParts.Skin("Red") };
                skins.temporaryList = new List<Assets.com.DalteNo.snakeIO.snakeSkins.SnakeSkinSO>(skins.list);
                return skins;
            });
        }

        public static ShopItemsContainer ShopItemsContainer()
        {
            return Get("ShopItemsContainer", () =>
            {
                ShopItemsContainer container = ScriptableObject.CreateInstance<ShopItemsContainer>();
                container.shopItems = ShopItems();
                return container;
            });
        }

        /// <summary>
        /// The snake game's skins catalogue: the free Classic, and skins the points achievement
        /// unlocks at 10, 25, 50 and 100 percent of the target score.
        /// </summary>
        public static ShopItems SnakeShopItems()
        {
            return Get("SnakeShopItems", () =>
            {
                ShopItems shop = ScriptableObject.CreateInstance<ShopItems>();
                shop.shopItemsList = new List<ShopSingleItem>
                {
                    Item("Classic", 0, null, 0, startSelected: true),
                    Item("Blue", 0, "Points_Achievement", 10),
                    Item("Red", 0, "Points_Achievement", 25),
                    Item("Silver", 0, "Points_Achievement", 50),
                    Item("Gold", 0, "Points_Achievement", 100),
                };
                shop.achievementTypesList = new List<AchievementType>
                {
                    new AchievementType
                    {
                        uniqueSaveID = "Points_Achievement",
                        descriptionBeforeValue = "Reach",
                        descriptionAfterValue = "%",
                        showSumOfTotalText = true,
                        savedData = new AchievementTypeSavedData(),
                    },
                };
                return shop;
            });
        }

        public static ShopItemsContainer SnakeShopItemsContainer()
        {
            return Get("SnakeShopItemsContainer", () =>
            {
                ShopItemsContainer container = ScriptableObject.CreateInstance<ShopItemsContainer>();
                container.shopItems = SnakeShopItems();
                return container;
            });
        }

        /// <summary>One catalogue item: its save id names its icon and art; the shown name is the id unless given.</summary>
        internal static ShopSingleItem Item(string name, int price, string achievement, int points, bool startSelected = false, string displayName = null, Assets.com.DalteNo.snakeIO.snakeSkins.SnakeSkinSO skin = null)
        {
            GameObject art = UnityStandIn.EngineLoop.NewPrefab(name + "Art");
            return new ShopSingleItem
            {
                displayName = displayName ?? name,
                snakeIOSkinSO = skin,
                uniqueSaveID = name,
                price = price,
                isAchievementType = achievement != null,
                achievemntTypeUniqueSaveID = achievement ?? "",
                achievementPointsToUnlock = points,
                startUnlocked = startSelected,
                startSelected = startSelected,
                shopIcon = Art.Sprite(name + "Icon", 64, 64),
                artPrefab = art,
                savedData = new ShopSingleItemSavedData(),
            };
        }
    }
}
