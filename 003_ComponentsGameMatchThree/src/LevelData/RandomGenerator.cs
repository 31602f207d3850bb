/*
 * Random number source wrapping System.Random, with an option to skip listed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Components.Game.MatchThree.LevelData
{
    public class RandomGenerator
    {
        private readonly Random _random;

        public RandomGenerator()
        {
            _random = new Random();
        }

        /// <summary>
        /// The same seed yields the same sequence of numbers, so a seeded game can be replayed.
        /// </summary>
        public RandomGenerator(int randomSeed)
        {
            _random = new Random(randomSeed);
        }

        /// <summary>
        /// max is exclusive, as with System.Random.Next.
        /// </summary>
        public int GetRandomNum(int min, int max)
        {
            return _random.Next(min, max);
        }
        
        /// <summary>
        /// Picks a random index into the values of [min, max) that are not in exceptNums and
        /// returns that value. Example: min 0, max 5, except 2 leaves 0, 1, 3, 4; index 2 returns
        /// 3.
        /// </summary>
        public int GetRandomNumExcept(int min, int max, params int[] exceptNums)
        {
            var exclude = new HashSet<int>();
            exclude.UnionWith(exceptNums);
            
            var candidates = Enumerable.Range(min, max - min).Where(i => !exclude.Contains(i));
            var index = GetRandomNum(0, max - exclude.Count - min);
            return candidates.ElementAt(index);
        }
        
        
    }
}
