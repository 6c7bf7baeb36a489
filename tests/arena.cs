// The fight in the arena, as the example builds it.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the fight scene at build index 3 through timed runs with held keys. Between runs it moves
/// fighters with look.place, then reads back velocities, health, sprite, camera and text state.
/// Durations are sums of seconds and whole frames, so each wait, such as the swing delay, the hit
/// safety or the respawn, is checked just before and just after it ends. closeIn gives most fight
/// tests one starting layout; the shield test lays out its own nearer gap.
/// </summary>
public class arena
{
    /// <summary>
    /// One step at sixty per second, so runs of one or two of these hold a key down for just that
    /// many steps.
    /// </summary>
    const float frame = 1f / 60f;

    // The arena after player1's first swing is ready, with player2 just in front of player1.
    static void closeIn()
    {
        game.boot(3);
        game.run(1.1f);
        // look.place leaves y at 1, so the two stand level and 1.5 apart, close enough for a swing
        // to land.
        look.place("player1", 0);
        look.place("player2", 1.5f);
    }

    /// <summary>
    /// Each data row is one fighter with its own keys. Walking sets horizontal speed to plus or
    /// minus 3, and a turn shows as a rotation y of magnitude 1, a half turn about y, with either
    /// sign accepted.
    /// </summary>
    [Theory]
    [InlineData(1, "d", "a", "w", "s")]
    [InlineData(2, "right", "left", "up", "down")]
    public void fighters_walk_turn_jump_once_a_landing_and_roll(int n, string right, string left, string jump, string roll)
    {
        game.boot(3);
        Rigidbody2D body = look.get<Rigidbody2D>("player" + n);
        game.run(0.5f, right);
        Assert.Equal(3, body.velocity.x, 3);
        Assert.Equal(0, body.transform.rotation.y);
        game.run(0.2f, left);
        Assert.Equal(-3, body.velocity.x, 3);
        Assert.Equal(1, Math.Abs(body.transform.rotation.y));

        // A second jump press 0.3 s later, still in the air, must not reset the speed to 5; after
        // a further second on the ground it does.
        game.run(frame, jump);
        Assert.Equal(5, body.velocity.y, 3);
        game.run(0.3f);
        game.run(frame, jump);
        Assert.True(body.velocity.y < 2);
        game.run(1);
        game.run(frame, jump);
        Assert.Equal(5, body.velocity.y, 3);

        game.run(1.5f);
        game.run(frame, roll);
        Assert.Equal(-5, body.velocity.x, 3);
        game.run(0.5f);
        Assert.InRange(body.velocity.x, -4, -1);
    }

    [Fact]
    public void a_swing_costs_one_and_knocks_two_by_two_then_waits_half_a_second()
    {
        closeIn();
        game.run(2 * frame, "j");
        Assert.Equal(9, look.get<player2>("player2").health);
        Vector2 knock = look.get<Rigidbody2D>("player2").velocity;
        Assert.Equal(2, knock.x, 1);
        Assert.Equal(2, knock.y, 1);

        // The weapon sprite shows only during a swing. The swing is refused about 0.28 s after the
        // first and accepted about 0.53 s after it, so the wait ends in between.
        SpriteRenderer swing = look.get<SpriteRenderer>("weaponp1");
        game.run(0.25f);
        game.run(frame, "j");
        Assert.False(swing.enabled);
        game.run(0.25f);
        game.run(frame, "j");
        Assert.True(swing.enabled);
    }

    [Fact]
    public void the_shield_knocks_ten_by_ten_without_damage_and_holds_both_moves_a_second()
    {
        game.boot(3);
        game.run(1.1f);
        look.place("player1", 0);
        look.place("player2", 1.3f);
        game.run(2 * frame, "k");
        Assert.Equal(10, look.get<player2>("player2").health);
        Vector2 knock = look.get<Rigidbody2D>("player2").velocity;
        Assert.Equal(10, knock.x, 1);
        Assert.Equal(10, knock.y, 1);

        // The shield blocks both moves: 0.6 s after it, swing and shield are both refused; about
        // 1.1 s after it the swing shows again.
        game.run(0.6f);
        game.run(frame, "j");
        Assert.False(look.get<SpriteRenderer>("weaponp1").enabled);
        game.run(frame, "k");
        Assert.False(look.get<SpriteRenderer>("shieldp1").enabled);
        game.run(0.45f);
        game.run(frame, "j");
        Assert.True(look.get<SpriteRenderer>("weaponp1").enabled);
    }

    [Fact]
    public void a_hit_flashes_a_safe_second_and_death_removes_the_fighter()
    {
        closeIn();
        player2 hurt = look.get<player2>("player2");
        game.run(2 * frame, "j");
        Assert.Equal(9, hurt.health);
        Assert.Equal(0, look.get<SpriteRenderer>("player2").color.g);

        // A swing 0.6 s after the hit leaves health at 9, inside the safe second; the place first
        // undoes the knockback.
        game.run(0.6f);
        look.place("player2", 1.5f);
        game.run(2 * frame, "j");
        Assert.Equal(9, hurt.health);

        game.run(0.5f);
        look.place("player2", 1.5f);
        hurt.health = 1;
        game.run(2 * frame, "j");
        Assert.Equal(0, hurt.health);
        game.run(0.35f);
        Assert.True(GameObject.Find("player2"));
        game.run(0.1f);
        Assert.False(GameObject.Find("player2"));

        // Dropped to y -6, below the floor, player1 is removed within 0.45 s without any hit.
        look.place("player1", 0, -6);
        game.run(0.45f);
        Assert.False(GameObject.Find("player1"));
    }

    [Fact]
    public void the_special_orb_costs_two_and_knocks_away_once_a_block_is_held()
    {
        game.boot(3);
        player1 caster = look.get<player1>("player1");
        // With dzcs as boot leaves it, the special key spawns nothing. At 1, which a block pickup
        // gives in the dragon test, it spawns the orb and takes dzcs back to 0.
        game.run(frame, "l");
        Assert.False(GameObject.Find("playerbig1(Clone)"));

        caster.dzcs = 1;
        game.run(frame, "l");
        Assert.True(GameObject.Find("playerbig1(Clone)"));
        Assert.Equal(0, caster.dzcs);
        game.run(0.6f);
        Assert.Equal(8, look.get<player2>("player2").health);
        Assert.True(look.get<Rigidbody2D>("player2").velocity.x > 3);
    }

    [Fact]
    public void the_survivor_wins_and_the_arena_starts_afresh_three_seconds_later()
    {
        closeIn();
        look.get<player2>("player2").health = 1;
        game.run(0.5f, "j");
        Assert.False(GameObject.Find("player2"));
        game.run(frame);
        Assert.Equal(1, look.get<TextMeshProUGUI>("winner").color.a);
        Assert.Equal(1, look.get<Camera>("Main Camera").orthographicSize);
        look.place("player1", 5);
        game.run(0.5f);
        Assert.InRange(GameObject.Find("Main Camera").transform.position.x, 0.8f, 2);

        // From the kill, a frame plus 0.5 s plus 2.4 s is about 2.9 s with no reload yet; 0.2 s
        // more passes three seconds and a fresh player2 with 10 health appears.
        game.run(2.4f);
        Assert.False(GameObject.Find("player2"));
        game.run(0.2f);
        Assert.Equal(10, look.get<player2>("player2").health);
        game.run(1.1f);
        look.place("player1", 0);
        look.place("player2", 1.5f);
        game.run(2 * frame, "j");
        Assert.Equal(9, look.get<player2>("player2").health);

        game.run(frame, "escape");
        Assert.Equal(0, look.scene);
    }

    [Fact]
    public void the_camera_follows_the_midpoint_and_the_bars_and_trails_show_health()
    {
        game.boot(3);
        game.run(frame);
        look.place("player2", 9);
        look.get<player2>("player2").health = 7;
        game.run(frame);
        Transform camera = GameObject.Find("Main Camera").transform;
        Assert.Equal(0.03f, camera.position.x, 3);
        Assert.Equal(10.2f, look.get<Camera>("Main Camera").orthographicSize, 2);
        // fillAmount is health over ten, so 7 gives 0.7.
        Assert.Equal(0.7f, look.get<Image>("player2blood").fillAmount, 3);

        Image trail = look.get<Image>("player2bloodpause");
        // The trail lags the bar: one second after the drop it is only between 0.96 and 0.975, and
        // within half a second of healing it climbs back above 0.99.
        game.run(1);
        Assert.InRange(trail.fillAmount, 0.96f, 0.975f);
        look.get<player2>("player2").health = 10;
        game.run(0.5f);
        Assert.True(trail.fillAmount > 0.99f);
    }

    [Fact]
    public void the_arena_plays_its_music_once()
    {
        game.boot(3);
        game.run(1);
        // One entry after a full second means the music started only once; an empty error list
        // means no script threw meanwhile.
        Assert.Equal(new string[] { "backgroudsound" }, look.get<AudioSource>("SoundManager").played);
        Assert.Empty(runtime.errors);
    }
}
