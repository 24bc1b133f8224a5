/*
 * Covers the camera and the picture library: taking pictures, listing, opening, deleting and
 * sharing them, the camera's own buttons, task returns, the twenty-picture limit and grid
 * reloading. Saved pictures are read back from disk through TestGame.Photos.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static DressUp.Tests.TestGame;

namespace DressUp.Tests
{
	public class PhotoTests
	{
		static string Slots()
		{
			// Only active slots are listed, each as slot name = texture name / stored picture
			// name, so a deleted picture disappears from the string.
			return string.Join(" ", Get<HandleLibraryScrollview>().utLibrarys.Where(t => t.gameObject.activeInHierarchy)
				.Select(t => t.transform.parent.name + "=" + t.mainTexture.name + "/" + t.transform.parent.GetComponent<DressUpLibrary>().spictureName));
		}

		static string Name(string file) { return Path.GetFileNameWithoutExtension(file); }

		[Fact]
		public void PhotosAreTakenThenListedOpenedDeletedSharedAndListedAgain()
		{
			Start();
			Do("click Button_menu", "click Button2_zhaoxiang");
			Assert.True(Shown("FingerGesture") && Find("mote").GetComponent<BoxCollider>().enabled);
			Assert.True(useCamera.webTex.isPlaying);
			Assert.Same(useCamera.webTex, Find("Texture_video").GetComponent<UITexture>().mainTexture);
			Do("click Button_photo", "gui 确认", "click Button_photo", "gui 确认");
			// The model is moved so the test can check that leaving the camera resets it to zero
			// and disables its collider.
			Find("mote").transform.localPosition = new Vector3(5, 5, 0);
			Do("click Photo/Button_back");
			Assert.Equal(DressUpState.HomePage, DressGameControl.sDressUpState);
			Assert.False(Find("mote").GetComponent<BoxCollider>().enabled);
			Assert.Equal(Vector3.zero.ToString(), Find("mote").transform.localPosition.ToString());
			// The camera texture is static on useCamera and is expected to be cleared when the
			// camera screen closes.
			Assert.Null(useCamera.webTex);
			string[] photos = Photos();
			Assert.Equal(2, photos.Length);

			Do("click Button_menu", "click Button1_zhuangbanku");
			Assert.Equal("Library0=" + Name(photos[0]) + "/" + Name(photos[0]) + " Library1=" + Name(photos[1]) + "/" + Name(photos[1]), Slots());
			Do("click Library0");
			Assert.Equal(Name(photos[0]), Texture("Texture_share"));
			Assert.False(Shown("Library/Button_back"));
			Do("click Button_delete");
			// Deleting the opened first picture leaves only the second on disk, still in slot
			// Library1 until the library is reopened.
			Assert.Equal(new[] { photos[1] }, Photos());
			Assert.Equal("Library1=" + Name(photos[1]) + "/" + Name(photos[1]), Slots());
			Do("click Library1", "click Button_share", "click Button_backShare");
			Assert.Contains("Demo.HandleShare: share requested", Player.Log);
			Assert.False(Shown("Share"));

			Do("click Library/Button_back");
			Assert.Equal(DressUpState.HomePage, DressGameControl.sDressUpState);
			Do("click Button_menu", "click Button1_zhuangbanku");
			// Reopening the library lists the remaining picture from the first slot.
			Assert.Equal("Library0=" + Name(photos[1]) + "/" + Name(photos[1]), Slots());
			Assert.Empty(Errors());
		}

		[Fact]
		public void TheCamerasOwnButtonsTakeSaveResumeAndLeave()
		{
			Start();
			// The wait lets the shot finish before the count is read; discarding with fangQi keeps
			// the count at one and resumes the live camera.
			Do("click Button_menu", "click Button2_zhaoxiang", "click paizhao", "wait 1");
			Assert.Single(Photos());
			Assert.True(useCamera.webTex.isPlaying);
			Do("click fangQi");
			Assert.Single(Photos());
			Assert.True(useCamera.webTex.isPlaying && Shown("paizhao"));
			Do("click baoCun");
			Assert.Equal(2, Photos().Length);

			Do("click xiangJiFanHui");
			Assert.Null(useCamera.webTex);
			Assert.True(Shown("HomePage") && !Shown("Photo"));
			Do("click Button_menu");
			Assert.True(Shown("Button2_zhaoxiang"));
			Do("click Button2_zhaoxiang");
			Assert.True(Shown("Photo") && useCamera.webTex.isPlaying);
			Assert.Empty(Errors());
		}

		[Theory]
		[InlineData("Photo/Button_back", "Button2_zhaoxiang")]
		[InlineData("Library/Button_back", "Button1_zhuangbanku")]
		public void InsideATaskPhotoAndLibraryGoBackToTheSubmitScreen(string back, string item)
		{
			Start();
			Get<DressUpTask>().SetCurrentTask("JuQingNode1", "juQingNodeBt1");
			Do("click Button_help", "click Texture_background", "click Button_menu", "click " + item, "click " + back);

			Assert.Equal(DressUpState.TaskSubmit, DressGameControl.sDressUpState);
			Assert.Equal("bj_renwu1", Texture("Texture_background"));
		}

		[Fact]
		public void TheLibraryListsAtMostTwentyPicturesAndDeletesByName()
		{
			Start();
			// SeedPhotos(10, 31) leaves 21 pictures; the list stops at twenty with picture 29
			// last, and deleting one leaves twenty on disk.
			SeedPhotos(10, 31);
			Do("click Button_menu", "click Button1_zhuangbanku");
			Assert.Equal(20, Get<HandleLibraryScrollview>().iloadPictureTotalCount);
			Assert.EndsWith("Library19=29/29", Slots());

			Do("click Library1", "click Button_delete");
			Assert.Equal(20, Photos().Length);
			// The second slot holds picture 11, so its name must be gone after the delete.
			Assert.DoesNotContain("11", Photos().Select(Name));
		}

		[Fact]
		public void LoadAndUpdateGridFillsTheGridsTexturesFromTheSavedPictures()
		{
			Start();
			Do("click Button_menu", "click Button4_baocun", "gui 确认", "click Button4_baocun", "gui 确认", "click Button1_zhuangbanku");
			// Clearing every slot texture first makes the assertion show that LoadAndUpdateGrid
			// reloaded them from the saved pictures.
			foreach (UITexture t in Get<HandleLibraryScrollview>().utLibrarys) t.mainTexture = null;

			Get<DressUpLibraryLoadImage>().LoadAndUpdateGrid();

			Assert.Equal(Photos().Select(Name), Get<HandleLibraryScrollview>().utLibrarys.Take(2).Select(t => t.mainTexture.name));
		}
	}
}
