/*
 * Xunit tests of the quest and rank panels on the home screen. Tests seed PlayerPrefs with horn
 * and coach counts, claimed flags, rank and target, lay the home scene and run frames. They then
 * check texts, progress bars, claim buttons and notify icons. They also check that claims pay XP
 * and spins and open or close the rank dialog after set delays.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestTests : SceneTest
{
    [Fact]
    public void PanelsShowProgressAndEnableOnlyMetUnclaimedGoals()
    {
        // Train 1 has 12 horns and 4 coaches, train 2 has 9 horns, quest 1 is marked claimed, and
        // rank and rank target are both 1.
        PlayerPrefs.SetInt("TRAIN_1_Quest_Horn", 12);
        PlayerPrefs.SetInt("TRAIN_1_Quest_Total_Coach", 4);
        PlayerPrefs.SetInt("TRAIN_2_Quest_Horn", 9);
        PlayerPrefs.SetInt("QUEST_1_ACCEPET", 1);
        PlayerPrefs.SetInt("RANK_NUMBER", 1);
        PlayerPrefs.SetInt("RANK_TARGET", 1);
        Scenes.Home h = Scenes.LayHome();
        Quest_Calculation q = h.quests;
        Engine.Frame(0.1f);

        // Horn goals of 5, 10 and 20 against a count of 12: the first two are met, shown capped at
        // the goal, and the third reads 12/20.
        Assert.Equal(new[] { "Blow the horn (5/5)", "Blow the horn (10/10)", "Blow the horn (12/20)" }, q.Quest_TXT.Select(t => t.text));
        Assert.Equal(new[] { true, false, false }, q.Claim_BT.Select(b => b.interactable));
        Assert.Equal("Claimed", q.Claim_BT[1].GetComponent<RawImage>().texture.name);
        // Only the first goal is claimable, since the second is already claimed and the third is
        // unmet; its bar is 12 / 20 = 0.6.
        Assert.Equal(new[] { 1f, 1f, 0.6f }, q.Quest_Progress_Bar.Select(b => (float)System.Math.Round(b.fillAmount, 3)));
        // Entries 15 to 18 hold 4, 4, 4 and 9, matching the seeded coach total 4 and train 2's
        // horn count 9.
        Assert.Equal(new[] { 4f, 4f, 4f, 9f }, q.progress_Min_Value.Skip(15).Take(4));
        // Rank 1 with target 1 shows 1000 coins, 2 spins, target 1/2 and a half-filled bar.
        Assert.Equal("1000 2 FREE SPIN (1/2)", q.Rank_Coin_TXT.text + " " + q.Rank_Spin_TXT.text + " " + q.Rank_Target_TXT.text);
        Assert.Equal(0.5f, q.Rank_Progress_Bar.fillAmount);
        // The badge reads Rank_2 for RANK_NUMBER 1, one above the stored number.
        Assert.Equal("Rank_2", q.Rank_No_Raw.texture.name);
        Assert.Equal(new[] { false, true, true }, q.Notify_icon.Select(o => o.activeSelf));

        // Clearing QUEST_NOTIFY and setting two spins flips all three notify icons on the next
        // frame, so they are read from prefs each frame.
        PlayerPrefs.SetInt("QUEST_NOTIFY", 0);
        PlayerPrefs.SetInt("TOTAL_SPIN", 2);
        Engine.Frame(0.1f);
        Assert.Equal(new[] { true, false, false }, q.Notify_icon.Select(o => o.activeSelf));
        // BT_RANK shows Rank_Obj and BT_QUEST hides it again.
        q.BT_RANK();
        Assert.True(q.Rank_Obj.activeSelf);
        q.BT_QUEST();
        Assert.False(q.Rank_Obj.activeSelf);
    }

    [Fact]
    public void ClaimingAQuestPaysItAndOpensTheRankDialogASecondLater()
    {
        PlayerPrefs.SetInt("TRAIN_1_Quest_Horn", 12);
        Scenes.Home h = Scenes.LayHome();
        Engine.Frame(0.1f);

        // Claiming quest 1 pays 200 XP from zero, marks it claimed, raises RANK_TARGET to 1,
        // disables its button, parents the coin effect under PART_POS1 and plays the reward sound.
        h.quests.BT_Claim_Accept(1);
        Assert.Equal(200, PlayerPrefs.GetInt("TOTAL_XP"));
        Assert.Equal(1, PlayerPrefs.GetInt("QUEST_1_ACCEPET"));
        Assert.Equal(1, PlayerPrefs.GetInt("RANK_TARGET"));
        Assert.False(h.quests.Claim_BT[1].interactable);
        Assert.Same(h.quests.PART_POS1.transform, GameObject.Find("CoinEffect(Clone)").transform.parent);
        Assert.True(h.sound.GetReward_Sound.isPlaying);
        // The rank dialog stays shut through 0.9 s and is open by 1.1 s.
        Engine.Run(0.9f, 0.1f);
        Assert.False(h.quests.RankClaim_Can.activeSelf);
        Engine.Run(0.2f, 0.1f);
        Assert.True(h.quests.RankClaim_Can.activeSelf);
    }

    [Fact]
    public void RankDialogStaysShutBelowTheTargetAndFromRankNine()
    {
        // Rank 2 with target 0 and rank 9 with target 20: neither opens the dialog within 2 s of a
        // claim.
        foreach (int rank in new[] { 2, 9 })
        {
            // The constructor runs once per test, so each pass resets the engine itself; prefs are
            // not deleted, but each pass sets every key it reads.
            Engine.Reset();
            PlayerPrefs.SetInt("TRAIN_1_Quest_Horn", 12);
            PlayerPrefs.SetInt("RANK_NUMBER", rank);
            PlayerPrefs.SetInt("RANK_TARGET", rank == 9 ? 20 : 0);
            Scenes.Home h = Scenes.LayHome();
            Engine.Frame(0.1f);

            h.quests.BT_Claim_Accept(0);
            Engine.Run(2, 0.1f);
            Assert.False(h.quests.RankClaim_Can.activeSelf);
        }
    }

    [Fact]
    public void ClaimingARankPaysItsRewardThenClosesAndRanksUp()
    {
        PlayerPrefs.SetInt("RANK_NUMBER", 2);
        PlayerPrefs.SetInt("TOTAL_XP", 100);
        Scenes.Home h = Scenes.LayHome();
        Engine.Frame(0.1f);
        // The dialog is opened by hand so the claim starts from an open dialog.
        h.quests.RankClaim_Can.SetActive(true);

        // From 100 XP the claim adds 1500 to reach 1600, gives 3 spins, starts the coin particles
        // and disables the claim button.
        h.quests.BT_Rank_Claim();
        Assert.Equal(1600, PlayerPrefs.GetInt("TOTAL_XP"));
        Assert.Equal(3, PlayerPrefs.GetInt("TOTAL_SPIN"));
        Assert.True(h.quests.Coin_Particle_2.isPlaying);
        Assert.False(h.quests.Rank_Claim_BT.interactable);
        // RANK_NUMBER stays 2 through 1.9 s; by 2.1 s the dialog closes, the button comes back and
        // the rank becomes 3.
        Engine.Run(1.9f, 0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("RANK_NUMBER"));
        Engine.Run(0.2f, 0.1f);
        Assert.False(h.quests.RankClaim_Can.activeSelf);
        Assert.True(h.quests.Rank_Claim_BT.interactable);
        Assert.Equal(3, PlayerPrefs.GetInt("RANK_NUMBER"));
        // The text shows rank 4 for a stored RANK_NUMBER of 3, one above it, as with the badge.
        Assert.Equal("YOU HAVE REACHED RANK 4", h.quests.D_Reached_TXT.text);
    }
}
