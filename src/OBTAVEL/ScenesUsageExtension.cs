/*
 * Adds a Scenes-array form of SetNecessaryFor.
 */
using System.Collections.Generic;

namespace OBTAVEL
{
    public static class ScenesUsageExtension
    {
        /// <summary>
        /// Unless the loadable is already done, turns the scenes into a set of names and passes it
        /// to the string-set overload. Either way it returns a loadable for chaining. For example,
        /// [MainMenu, MainMenu, Scene1] becomes {"MainMenu", "Scene1"}. A null array throws.
        /// </summary>
        public static LoadableObject SetNecessaryFor(this LoadableObject loadable, Scenes[] necessary_for_scenes)
        {
            if (!loadable.isDone)
            {
                var scenes_list = new HashSet<string>();

                for (int i = 0; i < necessary_for_scenes.Length; i++)
                {
                    if (!scenes_list.Contains(necessary_for_scenes[i].ToString()))
                        scenes_list.Add(necessary_for_scenes[i].ToString());
                }

                return loadable.SetNecessaryFor(scenes_list);
            }

            return loadable;
        }
    }
}
