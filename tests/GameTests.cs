/*
 * Plays whole games through Running, which posts each key to the program's __io_mykey sub and
 * collects every line the program writes to standard output, here the names of the sounds played.
 * Each test first answers the directions question ("y" plays directions.wav, "n" skips it), then
 * uses NextLetter to wait for a round's letter and keys it, a wrong one or nothing. Results are
 * checked as the sounds since a saved index and as the program's fields var__main_speed (hits),
 * var__main_errors (misses) and var__io_input (a key is awaited), read by reflection.
 */
using System;
using System.Linq;
using Xunit;

namespace Dbasic.Tests {
	public class GameTests {
		/// <summary>
		/// Sounds written from index from on; from is read from Sounds.Length just before an
		/// action, so only that action's sounds are compared.
		/// </summary>
		private static string[] After(Running p, int from) {
			return p.Sounds.Skip(from).ToArray();
		}

		/// <summary>
		/// Any key but the letter asked for: "a" gives "b", every other letter gives "a".
		/// </summary>
		private static string Wrong(string letter) {
			return letter == "a" ? "b" : "a";
		}

		[Fact]
		public void DirectionsThenTheNextKeyStartsARound() {
			using (Running p = new Running()) {
				p.Key("y");
				p.WaitForSound("directions.wav");
				Running.WaitFor(() => p.Var("var__io_input") == "true", "the key after the directions");
				int from = p.Sounds.Length;
				p.Key("q");
				p.NextLetter();
				Assert.Equal("out.wav", After(p, from)[0]);
				// displayed.txt logs each key with its character code, here 121 for y and 113 for
				// q.
				Assert.Contains("y = 121", p.Displayed);
				Assert.Contains("q = 113", p.Displayed);
				Assert.Empty(p.Boxes);
			}
		}

		[Fact]
		public void AHitAMissAndATimeout() {
			using (Running p = new Running()) {
				p.Key("n");
				string letter = p.NextLetter();
				int from = p.Sounds.Length;
				p.Key(letter);
				letter = p.NextLetter();
				Assert.Equal(new[] { "bonk.wav", "in.wav", "ow.wav", "out.wav" }, After(p, from).Take(4));
				Assert.Equal("1", p.Var("var__main_speed"));

				from = p.Sounds.Length;
				p.Key(Wrong(letter));
				p.NextLetter();
				Assert.Equal(new[] { "in.wav", "laugh.wav", "slow.wav", "out.wav" }, After(p, from).Take(4));
				Assert.Equal("1", p.Var("var__main_errors"));

				from = p.Sounds.Length;
				DateTime asked = DateTime.Now;
				p.NextLetter();
				// With no key the round times out by itself within 1.4 to 4 seconds; the timeout
				// counts as a miss and speed stays at 1.
				Assert.InRange((DateTime.Now - asked).TotalMilliseconds, 1400, 4000);
				Assert.Equal(new[] { "in.wav", "laugh.wav", "slow.wav", "out.wav" }, After(p, from).Take(4));
				Assert.Equal("2", p.Var("var__main_errors"));
				Assert.Equal("1", p.Var("var__main_speed"));
				Assert.Empty(p.Boxes);
			}
		}

		[Fact]
		public void ThreeMissesEndTheGameThenPlayAgainOrStop() {
			using (Running p = new Running()) {
				p.Key("n");
				for (int miss = 1; miss <= 3; miss++) {
					p.Key(Wrong(p.NextLetter()));
					Running.WaitFor(() => p.Var("var__main_errors") == miss.ToString(), "a miss");
				}
				p.WaitForSound("lost.wav");
				Assert.Equal(new[] { "slow.wav", "laugh.wav", "laugh.wav", "laugh.wav", "lost.wav" }, p.Sounds.Skip(p.Sounds.Length - 5));
				Running.WaitFor(() => p.Var("var__io_input") == "true", "the play-again key");

				p.Key("x");
				// A key other than y or n at the play-again question plays lost.wav again, its
				// second time in this run.
				p.WaitForSound("lost.wav", 2);
				int from = p.Sounds.Length;
				p.Key("y");
				p.NextLetter();
				Assert.Equal(new[] { "playagain.wav", "out.wav" }, After(p, from).Take(2));
				Assert.Equal("0", p.Var("var__main_errors"));
				Assert.Equal("0", p.Var("var__main_speed"));

				for (int miss = 1; miss <= 3; miss++) {
					// The first round's letter was already awaited after playagain.wav; "1" is
					// never a letter, so each key is a miss.
					if (miss > 1) p.NextLetter();
					p.Key("1");
				}
				p.WaitForSound("lost.wav", 3);
				Running.WaitFor(() => p.Var("var__io_input") == "true", "the play-again key");
				p.Key("n");
				p.WaitForSound("later.wav");
				Assert.DoesNotContain("clap.wav", p.Sounds);

				// no key is asked for now: __io_mykey swallows it
				string displayed = p.Displayed;
				from = p.Sounds.Length;
				p.Key("y");
				Assert.Equal("false", p.Var("var__io_input"));
				Assert.Equal(from, p.Sounds.Length);
				Assert.Equal(displayed, p.Displayed);
				Assert.Empty(p.Boxes);
			}
		}

		[Fact]
		public void EveryTwentyHitsIsFasterAndAHundredWin() {
			using (Running p = new Running()) {
				p.Key("n");
				string[] levels = { "two.wav", "three.wav", "four.wav", "five.wav" };
				int[] intervals = { 1300, 1000, 800, 600 };
				for (int hit = 1; hit <= 100; hit++) {
					p.Key(p.NextLetter());
					Running.WaitFor(() => p.Var("var__main_speed") == hit.ToString(), "a hit");
					// At hits 20, 40, 60 and 80 a level sound plays and the timer speeds up; hit
					// 40 gives index 1, three.wav and 1000 ms. The level sound may appear only
					// among the last three sounds, so it never played before.
					if (hit % 20 == 0 && hit < 100) {
						p.WaitForSound(levels[hit / 20 - 1]);
						Running.WaitFor(() => p.Interval == intervals[hit / 20 - 1], "the faster timer");
						Assert.DoesNotContain(levels[hit / 20 - 1], p.Sounds.Take(p.Sounds.Length - 3));
					}
				}
				p.WaitForSound("win.wav");
				Assert.Equal(new[] { "out.wav", "bonk.wav", "in.wav", "out.wav", "bonk.wav", "in.wav", "out.wav", "bonk.wav", "in.wav", "win.wav" },
					p.Sounds.Skip(p.Sounds.Length - 10));
				Assert.Equal("0", p.Var("var__main_errors"));
				Running.WaitFor(() => p.Var("var__io_input") == "true", "the play-again key");
				p.Key("n");
				p.WaitForSound("later.wav");
				Assert.Equal(new[] { "clap.wav", "later.wav" }, p.Sounds.Skip(p.Sounds.Length - 2));
				Assert.Empty(p.Boxes);
			}
		}
	}
}
