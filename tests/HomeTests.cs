/*
 * Checks the home screen view that HomeJob.Build assembles: what Initialize shows for the stall
 * flags, banner list and story badge, the user texts and camera link, and how the stall and season
 * images load. Each test resets the Stage and sets the tutorial phase first, because the banner
 * area depends on it. HomeJob.Await runs a load, and the tests read null as success and anything
 * else as an error.
 */
using System.Collections.Generic;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J16 the home screen.
    /// </summary>
    public class HomeTests
    {
        /// <summary>
        /// Shared by the tests and only read; the last segment of each ImagePath is the sprite name
        /// the banners are checked against.
        /// </summary>
        private static readonly List<BannerParam> twoBanners = new List<BannerParam>
        {
            new BannerParam { Id = 1, ImagePath = "texture/banner/banner_1" },
            new BannerParam { Id = 2, ImagePath = "texture/banner/banner_2" },
        };

        [Fact]
        public void HomeShowsStallsBannersBadgeUserAndLoadsImagesAsCopies()
        {
            Stage.Reset();
            // With no tutorial phase the banner area may show; see the Stabling case below.
            TutorialManager.Instance.Phase = TutorialPhase.None;
            var s = HomeJob.Build();
            IHomeView view = s.View;
            // With these arguments the mare stall is usable and the stall isn't, and the final
            // true shows the story badge.
            view.Initialize(1, 0, twoBanners, true);
            view.SetUserId("42");
            view.SetUserName("ハルカ牧場");
            view.SetLinked(new[] { s.HorseCamera });
            Host.Step(2);

            Assert.True(s.MareStall.interactable);
            Assert.False(s.Stall.interactable);
            var banners = s.BannerContent.transform.Cast<Transform>().ToList();
            Assert.Equal(new[] { "banner_1", "banner_2" }, banners.Select(b => HomeJob.Sprite(b.GetComponent<UnityEngine.UI.Image>())));
            // The template stays hidden while the clones made from it are shown.
            Assert.True(s.BannerArea.activeSelf && s.BannerContent.activeSelf && !s.BannerTemplate.activeSelf);
            Assert.Equal("!", s.StoryBadgeText.text);
            Assert.True(s.StoryBadge.activeSelf);
            // The id is wrapped as "UID : 42" in yellow rich text.
            Assert.Equal("<color=yellow>UID : 42</color>", s.Uid.text);
            // The farm name is rendered into a texture that carries the name.
            Assert.Equal("ハルカ牧場", s.FarmName.Texture.name);
            Assert.Same(s.LinkImage, s.HorseCamera.GetComponent<LinkedWithTransform>().Target);
            Assert.Equal(0.061f, s.HorseCamera.GetComponent<LinkedWithTransform>().Ratio);

            // Loading a stall image puts a clone on the Image, named like "stall_2(Clone)".
            Assert.Null(HomeJob.Await(view.SetStallLevel("texture/home/stall_1")));
            var first = s.StallImage.sprite;
            Assert.Null(HomeJob.Await(view.SetStallLevel("texture/home/stall_2")));
            Assert.Equal("stall_2(Clone)", s.StallImage.sprite.name);
            // The earlier sprite compares equal to null, as a destroyed Unity object does, so a
            // replaced sprite is not kept.
            Assert.True(first == null);

            Assert.Null(HomeJob.Await(view.SeasonChange("texture/home/spring")));
            var spring = s.SeasonImage.sprite;
            // Asking for the season already shown keeps the same sprite instance instead of
            // loading again.
            Assert.Null(HomeJob.Await(view.SeasonChange("texture/home/spring")));
            Assert.Same(spring, s.SeasonImage.sprite);
        }

        [Fact]
        public void BannersHideForNoOrNullListAndUntilTheTutorialEnds()
        {
            Stage.Reset();
            TutorialManager.Instance.Phase = TutorialPhase.Stabling;
            var s = HomeJob.Build();
            // In the Stabling phase the banner area is hidden although the content object stays
            // active, and false hides the story badge.
            s.View.Initialize(0, 0, twoBanners, false);
            Assert.False(s.BannerArea.activeSelf);
            Assert.True(s.BannerContent.activeSelf);
            Assert.False(s.StoryBadge.activeSelf);

            TutorialManager.Instance.Phase = TutorialPhase.None;
            // Both a null and an empty banner list show the area, hide the content and create no
            // children.
            foreach (var none in new[] { null, new List<BannerParam>() })
            {
                s = HomeJob.Build();
                s.View.Initialize(0, 0, none, false);
                Assert.True(s.BannerArea.activeSelf);
                Assert.False(s.BannerContent.activeSelf);
                Assert.Empty(s.BannerContent.transform.Cast<Transform>());
            }
        }

        [Fact]
        public void AFailedSeasonLoadIsTriedAgain()
        {
            Stage.Reset();
            var s = HomeJob.Build();
            // A failed load is not remembered: the same path is tried again and fails again, and a
            // different one then loads normally.
            Assert.NotNull(HomeJob.Await(s.View.SeasonChange("texture/home/winter")));
            Assert.NotNull(HomeJob.Await(s.View.SeasonChange("texture/home/winter")));
            Assert.Null(HomeJob.Await(s.View.SeasonChange("texture/home/summer")));
            Assert.Equal("summer(Clone)", s.SeasonImage.sprite.name);
        }
    }
}
