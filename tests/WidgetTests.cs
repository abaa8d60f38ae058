/*
 * Tests UI widgets on the scene: the reward panel, the mail tutorial bubble, the spell tutorial,
 * the story manager and timed destruction. Each test sets up objects, advances the engine by set
 * amounts and checks which objects are active, what they display or which objects were spawned.
 * Panel builds a reward panel for level 0 of the Normal campaign with the given rewards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WidgetTests : SceneTest
{
    static RewardPanel Panel(params Reward[] rewards)
    {
        // The rewards are added to the loaded level before the panel is created. The engine step
        // afterwards lets the panel build its icons from those rewards.
        The.scenesLogic.LoadLevel(Campaign.Normal, 0);
        The.levelAbstract.levelParameters.rewards.AddRange(rewards);
        RewardPanel prefab = Prefab.Blank<RewardPanel>();
        prefab.iconPrefab = Prefab.Blank<RewardIcon>().gameObject;
        prefab.grid.AddComponent<UIGridScaler>();
        RewardPanel panel = Object.Instantiate(prefab);
        Engine.Run(0);
        return panel;
    }

    [Fact]
    public void RewardPanelShowsTheLevelsRewards()
    {
        RewardPanel several = Panel(new Reward { rewardType = RewardType.RUBIES, amount = 20 }, new Reward { rewardType = RewardType.LIVES, amount = 2 });
        RewardIcon[] icons = several.grid.GetComponentsInChildren<RewardIcon>();
        Assert.Equal(new[] { "icon_rubies:20", "icon_lives:2" }, icons.Select(i => i.icon.spriteName + ":" + i.count.text));
        // The second icon is placed at y = -100.
        Assert.Equal(-100f, icons[1].transform.localPosition.y);
        // With more than one reward, the single-reward view stays hidden.
        Assert.False(several.singleIcon.gameObject.activeSelf);

        RewardPanel one = Panel(new Reward { rewardType = RewardType.RUBIES, amount = 20 });
        Assert.Equal("20 rubies", one.header.text);
        Assert.Equal("You get 20 rubies", one.description.text);
        Assert.Equal("icon_rubies", one.singleIcon.spriteName);
        Assert.Equal("20", one.singleCount.text);
        // A reward of type None that names an item takes its icon and wording from the item.
        RewardPanel item = Panel(new Reward { rewardType = RewardType.None, amount = 2, item = "Lightning" });
        Assert.Equal("icon_lightning", item.singleIcon.spriteName);
        Assert.Equal("You get 2 Lightning", item.description.text);

        // A level with no rewards leaves the panel inactive.
        Assert.False(Panel().gameObject.activeSelf);
    }

    [Fact]
    public void MailTutorialBubbleShowsOnceAfterTheRubyTutorial()
    {
        MailTutorialBubble prefab = Prefab.Blank<MailTutorialBubble>();
        MailTutorialBubble bubble = Object.Instantiate(prefab);
        Engine.Run(0);
        bubble.Show();
        // The ruby tutorial is not yet seen, so the bubble stays hidden even after 3 s.
        Engine.Run(3);
        Assert.False(bubble.gameObject.activeSelf);

        MailTutorialBubble next = Object.Instantiate(prefab);
        Engine.Run(0);
        Prefs.SetInt(PrefsKind.RubyTutorialSeen, 1);
        next.Show();
        // After the ruby tutorial is seen, the bubble appears after 1.9 s but by 2.1 s.
        Engine.Run(1.9f);
        Assert.False(next.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.True(next.gameObject.activeSelf);
        Tap(next.closeClickAnywhere);
        Assert.False(next.gameObject.activeSelf);
        // Closing the bubble records it as seen, so a later bubble does not show.
        Assert.Equal(1, Prefs.GetInt(PrefsKind.MailTutorialSeen));

        MailTutorialBubble last = Object.Instantiate(prefab);
        Engine.Run(0);
        last.Show();
        Engine.Run(3);
        Assert.False(last.gameObject.activeSelf);
    }

    [Fact]
    public void SpellTutorialShowsOneSpellAtATime()
    {
        SpellPopupTutorial tutorial = new GameObject("Tutorial").AddComponent<SpellPopupTutorial>();
        foreach (SpellKind kind in new[] { SpellKind.Lightning, SpellKind.Freeze })
        {
            tutorial.tutorials.Add(new TutorialObject { spellKind = kind, go = new GameObject(kind.ToString()) });
        }
        // Lists the names of the active tutorial objects in list order.
        IEnumerable<string> Active() => tutorial.tutorials.Where(t => t.go.activeSelf).Select(t => t.go.name);
        tutorial.ShowTutorial(SpellKind.Freeze);
        Assert.Equal(new[] { "Freeze" }, Active());
        // Each call moves to the next spell, wrapping from Freeze, the last, back to Lightning.
        tutorial.ShowTutorialInt();
        Assert.Equal(new[] { "Lightning" }, Active());
        tutorial.ShowTutorialInt();
        Assert.Equal(new[] { "Freeze" }, Active());
        tutorial.DisableAll();
        Assert.Empty(Active());
    }

    [Fact]
    public void StoryManagerSpawnsAZonesObjectsOnceAfterTheirDelay()
    {
        StoryZone zone = new GameObject("Meadow").AddComponent<StoryZone>();
        zone.objectsToSpawn.Add(new StoryGameObjectsToSpawn { prefab = new GameObject("Nectar"), position = new Vector3(1, 2), delayMS = 500 });
        // With no StoryManager in the scene, a trigger spawns nothing.
        StoryManagerAbstract.Trigger(zone);
        Assert.False(StoryManagerAbstract.IsStoryEventPresent(zone));

        new GameObject("Old story").AddComponent<StoryManager>();
        StoryManager story = new GameObject("Story").AddComponent<StoryManager>();
        // The newest StoryManager becomes the instance.
        Assert.Same(story, StoryManagerAbstract.instance);
        StoryManagerAbstract.Trigger(zone);
        // Triggering twice still yields a single spawned child.
        StoryManagerAbstract.Trigger(zone);
        Engine.Run(0.4f);
        // The 500 ms delay has not passed at 0.4 s, but has by 0.6 s.
        Assert.False(StoryManagerAbstract.IsStoryEventPresent(zone));
        Engine.Run(0.2f);
        Assert.True(StoryManagerAbstract.IsStoryEventPresent(zone));
        Transform spawned = zone.transform.GetChild(0);
        Assert.Equal(1, zone.transform.childCount);
        // The spawn position (1, 2) becomes the child's local position, so y is 2.
        Assert.Equal(2f, spawned.localPosition.y);
        Object.Destroy(spawned.gameObject);
        // Destroying the spawned object clears the event.
        Assert.False(StoryManagerAbstract.IsStoryEventPresent(zone));

        StoryManagerAbstract.Trigger(zone);
        // A zone spawns its objects only once, so triggering it again spawns nothing.
        Engine.Run(1);
        Assert.Equal(0, zone.transform.childCount);
        Assert.False(StoryManagerAbstract.IsStoryEventPresent(zone));
    }

    [Fact]
    public void DestroyInTimeDestroysItsObjectWithItsChildren()
    {
        GameObject effect = new GameObject("Effect");
        GameObject child = new GameObject("Spark");
        child.transform.SetParent(effect.transform);
        effect.AddComponent<DestroyInTime>().delay = 1;
        Engine.Run(0.9f);
        // With a delay of 1, both objects still exist at 0.9 s and are gone by 1.1 s, child
        // included.
        Assert.True(effect && child);
        Engine.Run(0.2f);
        Assert.False(effect || child);
    }
}
