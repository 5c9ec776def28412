/*
 * Checks the audio sources and their clips, the moving and blinking scenery, the sky colour
 * change, the camera zoom, screen-relative placement at a 1080 by 1920 aspect with a view
 * half-height of 5.95, the absent intro object, and the actors of the ending scene. Positions are
 * read before StartRun and compared after, so each assertion shows movement caused by the run.
 */
using UnityEngine;
using Xunit;

/// <summary>Sound, scenery and placement.</summary>
public class SceneryTests : Playing
{
    [Fact]
    public void SoundsLoopOnceOnAndTheMenuMethodsPlayTheirClips()
    {
        // Sources 1 to 3 hold the looping music, hum and blip, and all three are playing six
        // seconds in. One-shot clips are read at 0 and 4.
        AudioSource[] sources = Game.GetComponents<AudioSource>();
        Assert.StartsWith("music", sources[1].clip.name);
        Assert.StartsWith("hum", sources[2].clip.name);
        Assert.StartsWith("blip", sources[3].clip.name);
        Do("wait 6");
        Assert.True(sources[1].isPlaying && sources[2].isPlaying && sources[3].isPlaying);
        var audio = Game.GetComponent<AudioController>();
        audio.Menu_Button();
        Assert.Equal("button", Clip(4));
        audio.PlayGirlScream();
        Assert.Equal("girlScream", Clip(0));
        Assert.True(sources[0].isPlaying);
    }

    [Fact]
    public void TheSceneryMovesBlinksFadesAndZooms()
    {
        // Positions are saved before the run so the first landing's effects can be measured.
        Transform car = Find("Street/0").transform, layer = Find("BG1/2").transform, light = Find("Lights/0").transform;
        float carX = car.position.x, layerX = layer.position.x, truckX = Find("ForegroundCar").transform.position.x;
        bool lit = light.gameObject.activeSelf;
        StartRun();
        Land();
        // One landing shifts the BG1 parallax layer by 0.06.
        Assert.Equal(layerX + 0.06f, layer.position.x, 3);
        Assert.NotEqual(carX, car.position.x);
        Assert.NotEqual(truckX, Find("ForegroundCar").transform.position.x);
        Do("wait 0.5");
        Assert.NotEqual(lit, light.gameObject.activeSelf);
        Transform truck = Find("ForegroundCar").transform;
        for (int i = 0; i < 6; i++)
        {
            // Each respawn drives in from its side, whichever side the last one took.
            Do("set ForegroundCar active false", "set ForegroundCar active true");
            truckX = truck.position.x;
            Do("wait 0.1");
            // Each respawn moves away from the side it appeared on: a start at positive x moves
            // left.
            Assert.Equal(-System.Math.Sign(truckX), System.Math.Sign(truck.position.x - truckX));
        }

        Do("click Sky Change", "wait 0.3");
        var sky = Get<ChangeBGColor>("Sky");
        // After the sky change, its colour is the first entry of one of the three palettes.
        Assert.Contains(Get<SpriteRenderer>("Sky").color, new[] { sky.Blue[0], sky.Violet[0], sky.Green[0] });

        var camera = Get<Camera>("Camera");
        // Pointing the camera at the player zooms in below 5.95 within 0.2 s. After 2 s it is back
        // at 5.95 with no target.
        Do("click Camera SetObject Player", "wait 0.2");
        Assert.True(camera.orthographicSize < 5.95f);
        Do("wait 2");
        Assert.Equal(5.95f, camera.orthographicSize);
        Assert.Null(Get<PointCameraAt>("Camera").PointAt);
    }

    [Fact]
    public void ObjectsArePlacedOnTheScreenAndTheIntroGoes()
    {
        // The half-width is 5.95 × 1080 / 1920 ≈ 3.347, and the ground scale is half that, about
        // 1.673.
        float width = 5.95f * 1080 / 1920;
        Assert.Equal(width * 2 / 4, Find("Ground").transform.localScale.x, 3);
        Assert.Equal(5.95f * 0.6f, Find("Logo").transform.position.y, 3);
        // Pixel 980 of 1080 maps to 0.815 of the half-width, about 2.727. Pixel 1820 of 1920 maps
        // to 0.896 of 5.95, about 5.330.
        Assert.Equal((980f / 1080 * 2 - 1) * width, Find("PauseMark").transform.position.x, 3);
        Assert.Equal((1820f / 1920 * 2 - 1) * 5.95f, Find("PauseMark").transform.position.y, 3);
        Assert.Equal("60 fps", GUI.lastLabel);
        Assert.Null(Host.Find("Intro"));
        Assert.Equal(0, S.Canvas.transform.localPosition.y);
        Assert.StartsWith("people", Get<SpriteRenderer>("GameController/2/0/0/0").sprite.name);
    }

    [Fact]
    public void ActorsWalkHiTextsComeAndSmallRemainsGo()
    {
        Find("HiHi").SetActive(true);
        EndCutscene end = Find("GameController/GameWon").GetComponent<EndCutscene>();
        // A player actor and the boss remains are spawned straight from the ending's prefabs.
        // Within half a second both have walked left past x 18 and 15.
        GameObject player = Object.Instantiate(end.PlayerActor), robot = Object.Instantiate(end.BossRemains);
        Do("wait 0.5");
        Assert.True(player.transform.localPosition.x < 18 && robot.transform.localPosition.x < 15);
        GameObject hi = GameObject.Find("Hi(Clone)");
        // The HiHi object spawns an unparented "Hi" text at font size 8.
        Assert.True(hi.GetComponent<TextMesh>().text == "Hi" && hi.GetComponent<TextMesh>().fontSize == 8 && hi.transform.parent == null);
        // Remains shrunk to 0.01 scale are destroyed within 0.05 s.
        robot.transform.localScale = new Vector3(0.01f, 0.01f, 1);
        Do("wait 0.05");
        Assert.False(robot);
        Do("wait 5");
        Assert.False(player.activeSelf);
    }
}
