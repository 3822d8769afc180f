/*
 * Holds the callback that the asset-update command runs when no update is needed or the update
 * finishes.
 */
using System;

namespace BririBex
{
    public class UpdateAssetsInfo
    {
        public Action noUpdateOrUpdateFinish;

        public UpdateAssetsInfo(Action callback)
        {
            noUpdateOrUpdateFinish = callback;
        }
    }
}
