/*
 * Tests the pattern library and the plugin's domain helpers. It checks that the singletons keep
 * one instance, and that the Guid registry adds, finds, refuses and removes entries. It covers
 * state delegators that call methods bound by name, the enum and string extensions, and the
 * comparers that order domain lists. Each assertion fixes an observable rule, such as the order a
 * sort yields, the value a fallback returns, or the exception type a refusal raises.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Drarevio.Library.Pattern;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Plugin.Domain;
using Xunit;

namespace Drarevio.Tests
{
    /// <summary>
    /// Slide has a Description, Spin has no attribute, and Wave has a Description plus Descriptor
    /// twice, so every extension below meets a present, a missing and a repeated attribute.
    /// </summary>
    public enum Move
    {
        [Description("Slide step")]
        Slide,
        Spin,
        [Descriptor, Description("Wave hello"), Descriptor]
        Wave
    }

    /// <summary>
    /// Score only inherits its singleton behaviour, and the test checks that Instance yields the
    /// same object on each read.
    /// </summary>
    public class Score : SingletonGeneric<Score>
    {
    }

    /// <summary>
    /// Keeper wraps the inherited Instance and Dispose in the public Current and Clear that the
    /// test calls.
    /// </summary>
    public class Keeper : SingletonPrivate<Keeper>
    {
        public static Keeper Current
        {
            get { return Instance; }
        }

        public void Clear()
        {
            Dispose();
        }
    }

    /// <summary>
    /// NamedInterface implements both interfaces and is accepted by the registry.
    /// AnonymousInterface lacks IUnnamedIdentifer, and adding it throws.
    /// </summary>
    public class NamedInterface : IUnnamedInterface, IUnnamedIdentifer
    {
        public Guid UnnamedGuid { get; set; }
    }

    public class AnonymousInterface : IUnnamedInterface
    {
        public Guid UnnamedGuid { get; set; }
    }

    /// <summary>
    /// The delegator binds these private methods by name. Spin returns true and Trip returns false,
    /// and each records its beat in Steps so the call order can be checked.
    /// </summary>
    public class Dancer
    {
        public readonly List<string> Steps = new List<string>();

        private bool Spin(object beat)
        {
            Steps.Add("spin " + beat);
            return true;
        }

        private bool Trip(object beat)
        {
            Steps.Add("trip " + beat);
            return false;
        }
    }

    public class PatternTests
    {
        [Fact]
        public void SingletonsKeepOneInstance()
        {
            Assert.Same(Score.Instance, Score.Instance);
            Keeper keeper = Keeper.Current;
            Assert.Same(keeper, Keeper.Current);
            // Clear calls Dispose, after which Current reads null, so disposing drops the kept
            // instance itself.
            keeper.Clear();
            Assert.Null(Keeper.Current);
        }

        [Fact]
        public void ConventionalInterfaceKeepsIdentifiedInterfacesByGuid()
        {
            // ConventionalInterface is static and shared by every caller, so a fresh Guid keeps
            // this entry apart from any other.
            var named = new NamedInterface { UnnamedGuid = Guid.NewGuid() };
            ConventionalInterface.AddUnnamedInterface(named);
            Assert.Same(named, ConventionalInterface.GetUnnamedInterface(named.UnnamedGuid));
            // Assert.Throws matches the exact type, so both refusals must throw Exception itself:
            // one for a Guid already added, one for an object without IUnnamedIdentifer.
            Assert.Throws<Exception>(() => ConventionalInterface.AddUnnamedInterface(named));
            Assert.Throws<Exception>(() => ConventionalInterface.AddUnnamedInterface(new AnonymousInterface { UnnamedGuid = Guid.NewGuid() }));

            ConventionalInterface.RemoveUnnamedInterface(named.UnnamedGuid);
            // After removal, a lookup throws KeyNotFoundException rather than returning null.
            Assert.Throws<KeyNotFoundException>(() => ConventionalInterface.GetUnnamedInterface(named.UnnamedGuid));
        }

        [Fact]
        public void StateActionDelegatorRunsTheMethodsBoundToAState()
        {
            var dancer = new Dancer();
            // The "dance" state binds Trip then Spin, and the "rest" state binds Spin only.
            var delegator = new StateActionDelegatorString(3);
            delegator.AddStateDelegate("dance", dancer, "Trip");
            delegator.AddStateDelegate("dance", dancer, "Spin");
            delegator.AddStateDelegate("rest", dancer, "Spin");

            // Execute returns false and Steps holds only "trip 1": a state's run stops at the
            // first method that returns false, so Spin is never reached.
            Assert.False(delegator.Execute("dance", 1));
            Assert.Equal(new[] { "trip 1" }, dancer.Steps);
            Assert.True(delegator.Execute("rest", 2));
            // ExecuteAll adds "trip 3", "spin 3", "spin 3". Unlike Execute, it calls every bound
            // method even after Trip's false, yet it still returns false.
            Assert.False(delegator.ExecuteAll(3));
            Assert.Equal(new[] { "trip 1", "spin 2", "trip 3", "spin 3", "spin 3" }, dancer.Steps);

            // With "dance" removed, Execute on it has nothing to run and returns true, and
            // DelegateCount is expected to read 2.
            delegator.RemoveActionDelegate("dance");
            Assert.True(delegator.Execute("dance", 4));
            Assert.Equal(2, delegator.DelegateCount);
            // Steps is a field, not a method, so binding it by name throws.
            Assert.Throws<Exception>(() => delegator.AddStateDelegate("dance", dancer, "Steps"));

            // After RemoveAll, an empty state returns true again, and binding one method brings
            // the count to 1.
            delegator.RemoveAll();
            Assert.True(delegator.Execute("rest", 5));
            delegator.AddStateDelegate("dance", dancer, "Trip");
            Assert.False(delegator.Execute("dance", 6));
            Assert.Equal(1, delegator.DelegateCount);
        }

        [Fact]
        public void EnumAndStringExtensionsReadMembersAndAttributes()
        {
            // Name returns the member name. GetDescription falls back to "Type.Member" when there
            // is no Description, giving "Move.Spin", and to "Move.5" for the undefined value 5.
            Assert.Equal("Spin", Move.Spin.Name());
            Assert.Equal("Slide step", Move.Slide.GetDescription());
            Assert.Equal("Move.Spin", Move.Spin.GetDescription());
            Assert.Equal("Slide step", Move.Slide.GetCustomAttribute<Move, DescriptionAttribute>().Description);
            // GetCustomAttribute returns null when the attribute is absent instead of throwing.
            Assert.Null(Move.Spin.GetCustomAttribute<Move, DescriptionAttribute>());
            Assert.NotNull(Move.Wave.GetDescriptor());
            Assert.Null(Move.Slide.GetDescriptor());
            // GetAllDescriptor counts repeats, so Wave's two Descriptor attributes give 2, and an
            // undefined value gives an empty list.
            Assert.Equal(2, Move.Wave.GetAllDescriptor().Count);
            Assert.Equal("Move.5", ((Move)5).GetDescription());
            Assert.Empty(((Move)5).GetAllDescriptor());
            Assert.Equal(Move.Wave, StringExtensions.ToEnum<Move>("Wave"));
            // ToEnum is case-sensitive, so "wave" throws ArgumentException.
            Assert.Throws<ArgumentException>(() => StringExtensions.ToEnum<Move>("wave"));
        }

        [Fact]
        public void DomainAssistantsOrderListsAndCloneCopiesFields()
        {
            // The fields are chosen so that each sort key produces a different order of names.
            var tracks = new List<MusicTrackDomain>
            {
                new MusicTrackDomain { name = "b", artist = 2, genre = 1 },
                new MusicTrackDomain { name = "a", artist = 2, genre = 3, featured = true },
                new MusicTrackDomain { name = "c", artist = 1, genre = 2 }
            };
            var assistant = new MusicTrackDomainAssistant();
            // Each sort starts from the order the previous one left. Featured puts a, the only
            // featured track, first, giving acb. Genre orders b (1), c (2), a (3), giving bca.
            // Artist puts c (1) ahead of the two artist-2 tracks, giving cab.
            foreach(var sort in new[] { MusicTrackDomainAssistant.AssistantSortTypes.Featured, MusicTrackDomainAssistant.AssistantSortTypes.Genre,
                MusicTrackDomainAssistant.AssistantSortTypes.Artist })
            {
                assistant.SortType = sort;
                tracks.Sort(assistant);
                Assert.Equal(sort == MusicTrackDomainAssistant.AssistantSortTypes.Featured ? "acb"
                    : sort == MusicTrackDomainAssistant.AssistantSortTypes.Genre ? "bca" : "cab",
                    string.Concat(tracks.ConvertAll(each => each.name)));
            }

            var products = new List<ProductDomain>
            {
                new ProductDomain { item = "p", currency = Currency.PREMIUM, level = 1, cost = 5 },
                new ProductDomain { item = "s2", currency = Currency.STANDARD, level = 2, cost = 1 },
                new ProductDomain { item = "s1", currency = Currency.STANDARD, level = 1, cost = 9 }
            };
            // Standard sorts before premium. Within standard, level 1 precedes level 2 even though
            // s1 costs 9 against 1, so level outranks cost: s1 s2 p.
            products.Sort(new ProductDomainAssistant());
            Assert.Equal("s1 s2 p", string.Join(" ", products.ConvertAll(each => each.item)));

            var premium = new List<PremiumProductDomain> { new PremiumProductDomain { id = 1, amount = 500 }, new PremiumProductDomain { id = 2, amount = 100 } };
            // Amount sorts ascending, so id 2 (100) comes before id 1 (500).
            premium.Sort(new PremiumProductDomainAssistant());
            Assert.Equal(2, premium[0].id);

            var tasks = new List<TaskDomain>
            {
                new TaskDomain { name = "later", acceptedAt = new DateTime(2026, 1, 2) },
                new TaskDomain { name = "daily", daily = true, acceptedAt = new DateTime(2026, 1, 3) },
                new TaskDomain { name = "first", acceptedAt = new DateTime(2026, 1, 1) }
            };
            // The daily task comes first although it was accepted last, and the rest follow by
            // earliest acceptedAt: first, then later.
            tasks.Sort(new TaskDomainAssistant());
            Assert.Equal("daily first later", string.Join(" ", tasks.ConvertAll(each => each.name)));

            var rewards = new List<TaskRewardDomain> { new TaskRewardDomain { type = TaskRewardType.RECIPE_TOKEN }, new TaskRewardDomain { type = TaskRewardType.EXPERIENCE } };
            // EXPERIENCE sorts ahead of RECIPE_TOKEN.
            rewards.Sort(new TaskRewardDomainAssistant());
            Assert.Equal(TaskRewardType.EXPERIENCE, rewards[0].type);

            var studio = new StudioDomain { id = 2, city = "Tokyo", sizeX = 8, totalScore = 900, lastMessAt = new DateTime(2026, 12, 14) };
            // Clone returns a new object, and the matching ToString output is the check that its
            // fields were copied.
            StudioDomain studioCopy = studio.Clone();
            Assert.NotSame(studio, studioCopy);
            Assert.Equal(studio.ToString(), studioCopy.ToString());
            var item = new StudioItemDomain { placement = "p1", item = 7, rotation = ItemRotation.EAST, cashbox = 12, maximumCashbox = 40, quantity = 2 };
            Assert.Equal(item.ToString(), item.Clone().ToString());
        }
    }
}
