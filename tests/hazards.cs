// The arena's pickups, hazards and terrain, as the example builds them.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the arena's timed spawns and terrain by running scene 3 to just before and just after
/// each spawn time, then putting the spawned object and a fighter together with look.place. Bottle,
/// rifle, bomb and dragon each come after their own delay, so one long run meets several of them;
/// the rifle test uses a bomb and the dragon that have spawned by then. Conveyors, platforms and
/// the spring are checked by where a fighter is dropped and the velocity it has shortly after.
/// </summary>
public class hazards
{
    const float frame = 1f / 60f;

    // The arena with both fighters at the ends of the floor, out of the bombs' reach.
    static void apart()
    {
        game.boot(3);
        look.place("player1", -16);
        look.place("player2", 16);
    }

    [Fact]
    public void a_bottle_comes_ten_seconds_after_the_last_and_heals_three_up_to_ten()
    {
        apart();
        player1 healed = look.get<player1>("player1");
        healed.health = 5;
        foreach (int expected in new int[] { 8, 10 })
        {
            // Each round lasts 10.1 s plus two frames, so round two's 9.9 s check falls about
            // 20.03 s from boot. Finding no bottle there shows the wait restarts after each bottle
            // rather than ticking every ten seconds from boot.
            game.run(9.9f);
            Assert.False(GameObject.Find("healthup(Clone)"));
            game.run(0.2f);
            look.place("healthup(Clone)", -16);
            game.run(2 * frame);
            // 5 + 3 gives 8, then 8 + 3 is held to 10.
            Assert.Equal(expected, healed.health);
            Assert.False(GameObject.Find("healthup(Clone)"));
        }
    }

    [Theory]
    [InlineData(1, "j", "a", "d")]
    [InlineData(2, "[1]", "left", "right")]
    public void the_rifle_arms_its_toucher_for_ten_seconds_instead_of_the_swing(int n, string fire, string left, string right)
    {
        game.boot(3);
        look.place("player" + n, -16.4f);
        look.place("player" + (3 - n), -8);
        // The rifle comes between 14.9 and 15.1 s; laid on fighter n, it lights only that
        // fighter's gun.
        game.run(14.9f);
        Assert.False(GameObject.Find("Ak47(Clone)"));
        game.run(0.2f);
        look.place("Ak47(Clone)", -16.4f);
        game.run(2 * frame);
        Assert.True(look.get<SpriteRenderer>("player" + n + "gun").enabled);
        Assert.False(look.get<SpriteRenderer>("player" + (3 - n) + "gun").enabled);

        // A first bullet flies off to the left, so the one that hits must remove itself.
        game.run(frame, left);
        game.run(frame, fire);
        game.run(frame, right);
        game.run(frame, fire);
        Assert.True(GameObject.Find("gunpowder" + n + "(Clone)"));
        Assert.False(look.get<SpriteRenderer>("weaponp" + n).enabled);
        // After a second the other fighter has lost one health, and the only bullet left is the
        // left-going one, now beyond x -17.
        game.run(1);
        Assert.Equal(9, n == 1 ? look.get<player2>("player2").health : look.get<player1>("player1").health);
        Assert.True(GameObject.Find("gunpowder" + n + "(Clone)").transform.position.x < -17);

        // A shot pushes the bomb right faster than 4, and later sets the dragon's hit trigger.
        look.place("boob(Clone)", -14, 0.5f);
        game.run(0.1f, fire);
        Assert.True(look.get<Rigidbody2D>("boob(Clone)").velocity.x > 4);

        game.run(4.5f);
        look.place("enemydragon(Clone)", -12);
        game.run(0.5f, fire);
        Assert.Contains("hit", look.get<Animator>("enemydragon(Clone)").triggers);

        // Counting from the pickup, four frames plus 1, 0.1, 4.5, 0.5 and 3.7 s comes to about
        // 9.87 s, with the gun still up. 0.3 s more passes ten seconds, and the fire key swings
        // again.
        game.run(3.7f);
        Assert.True(look.get<SpriteRenderer>("player" + n + "gun").enabled);
        game.run(0.3f);
        Assert.False(look.get<SpriteRenderer>("player" + n + "gun").enabled);
        game.run(frame, fire);
        Assert.True(look.get<SpriteRenderer>("weaponp" + n).enabled);
    }

    [Fact]
    public void a_bomb_blasts_after_three_seconds_on_the_ground_and_a_swing_pushes_it()
    {
        apart();
        // The bomb comes between 4.9 and 7 s and rests at y 0.5; the fighters are then set 2
        // either side of it.
        game.run(4.9f);
        Assert.False(GameObject.Find("boob(Clone)"));
        game.run(2.1f);
        Transform bomb = GameObject.Find("boob(Clone)").transform;
        Assert.Equal(0.5f, bomb.position.y, 2);
        look.place("player1", bomb.position.x + 2);
        look.place("player2", bomb.position.x - 2);
        player2 hurt = look.get<player2>("player2");
        game.run(3);
        Assert.Equal(10, hurt.health);
        // The blast falls within a second after the three-second wait, so frames are stepped until
        // health moves rather than naming the exact frame.
        for (int i = 0; i < 60 && hurt.health == 10; i++)
        {
            game.run(frame);
        }
        Assert.Equal(9, hurt.health);
        Assert.Equal(9, look.get<player1>("player1").health);
        // Each fighter is thrown away from the bomb at 7, player2 to the left and upward.
        Vector2 knock = look.get<Rigidbody2D>("player2").velocity;
        Assert.Equal(-7, knock.x, 1);
        Assert.Equal(7, knock.y, 1);
        Assert.Equal(7, look.get<Rigidbody2D>("player1").velocity.x, 1);
        game.run(0.3f);
        Assert.False(GameObject.Find("boob(Clone)"));

        // Within four seconds a new bomb falls. Player1 stands still 1.3 left of it, facing right,
        // and its swing sends the bomb right at 5.
        game.run(4);
        bomb = GameObject.Find("boob(Clone)").transform;
        look.place("player1", bomb.position.x - 1.3f);
        look.get<Rigidbody2D>("player1").velocity = new Vector2(0, 0);
        GameObject.Find("player1").transform.localRotation = Quaternion.identity;
        game.run(2 * frame, "j");
        Assert.Equal(5, look.get<Rigidbody2D>("boob(Clone)").velocity.x, 3);
    }

    [Fact]
    public void the_dragon_faces_and_shoots_the_nearer_fighter_and_leaves_a_block_after_ten_hits()
    {
        game.boot(3);
        look.place("player1", 9);
        look.place("player2", -9);
        // The dragon spawns between 19.9 and 20.5 s at x of plus or minus 13 and y 1. side picks
        // the fighter on its half, and its rotation y is 1 on the right and 0 on the left.
        game.run(19.9f);
        Assert.False(GameObject.Find("enemydragon(Clone)"));
        game.run(0.6f);
        Transform dragon = GameObject.Find("enemydragon(Clone)").transform;
        Assert.Equal(13, Math.Abs(dragon.position.x));
        Assert.Equal(1, dragon.position.y, 2);
        int side = Math.Sign(dragon.position.x);
        string nearer = side > 0 ? "player1" : "player2";
        Assert.Equal(side > 0 ? 1 : 0, Math.Abs(dragon.rotation.y));

        // The nearer fighter is set 2 from the dragon and turned toward it. Ten swings 0.55 s
        // apart, past the swing wait, keep the dragon alive until the tenth, while its shots cost
        // that fighter two health.
        look.place(nearer, side * 11);
        GameObject.Find(nearer).transform.localRotation = Quaternion.Euler(0, side > 0 ? 0 : 180, 0);
        for (int i = 0; i < 10; i++)
        {
            Assert.True(GameObject.Find("enemydragon(Clone)"));
            game.run(0.55f, side > 0 ? "j" : "[1]");
        }
        game.run(0.5f);
        Assert.False(GameObject.Find("enemydragon(Clone)"));
        Assert.Equal(8, side > 0 ? look.get<player1>("player1").health : look.get<player2>("player2").health);

        // Stepping onto the dragon's old spot takes the block it left and raises that fighter's
        // dzcs to 1.
        look.place(nearer, side * 12.5f);
        game.run(2 * frame);
        Assert.False(GameObject.Find("eventblock(Clone)"));
        Assert.Equal(1, side > 0 ? look.get<player1>("player1").dzcs : look.get<player2>("player2").dzcs);
    }

    [Fact]
    public void conveyors_hold_their_riders_at_five()
    {
        game.boot(3);
        look.place("player1", -18.5f);
        look.place("player2", 18.5f);
        game.run(0.1f);
        // Dropped on the belts at plus or minus 18.5, riders are held at 5 toward the middle.
        Assert.Equal(5, look.get<Rigidbody2D>("player1").velocity.x, 1);
        Assert.Equal(-5, look.get<Rigidbody2D>("player2").velocity.x, 1);
        Assert.Equal(0, look.get<Rigidbody2D>("player2").velocity.y);
    }

    [Fact]
    public void platforms_shuttle_between_their_points_at_two_and_carry_their_riders()
    {
        game.boot(3);
        look.place("player1", -17, 7.2f);
        look.place("player2", -7, 7.2f);
        Rigidbody2D first = look.get<Rigidbody2D>("player1"), second = look.get<Rigidbody2D>("player2");
        // Both platforms move at 2 and carry their riders. By 1.5 s each has turned at an end, so
        // both velocities reverse while the rider stays at y 7.2.
        game.run(0.5f);
        Assert.Equal(-16, GameObject.Find("move").transform.position.x, 2);
        Assert.Equal(-8, GameObject.Find("moveableplatform").transform.position.x, 2);
        Assert.Equal(2, first.velocity.x, 1);
        Assert.Equal(-2, second.velocity.x, 1);
        game.run(1);
        Assert.Equal(-15, GameObject.Find("move").transform.position.x, 1);
        Assert.Equal(-9, GameObject.Find("moveableplatform").transform.position.x, 1);
        Assert.Equal(-2, first.velocity.x, 1);
        Assert.Equal(2, second.velocity.x, 1);
        Assert.Equal(7.2f, first.position.y, 1);
    }

    [Fact]
    public void the_spring_sets_the_vertical_speed_to_fifteen()
    {
        game.boot(3);
        look.place("player1", -12);
        // Placed on the spring, the fighter gets a vertical speed of exactly 15 after one frame.
        game.run(frame);
        Assert.Equal(15, look.get<Rigidbody2D>("player1").velocity.y);
    }
}
