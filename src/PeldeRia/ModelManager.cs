/*
 * A store, created on first access, that holds one model per ModelType.
 */
using System.Collections.Generic;

namespace PeldeRia
{
    public enum ModelType
    {
        MT_Battle,
        MT_BattleEnd
    }

    public class BaseModel
    {
    }

    /// <summary>
    /// The data models by type; the battle flow adds them as the server's notices come.
    /// </summary>
    public class ModelManager
    {
        private static ModelManager mSingleton;

        private Dictionary<ModelType, BaseModel> mModels = new Dictionary<ModelType, BaseModel>();

        public static ModelManager GetSingleton()
        {
            if (mSingleton == null)
            {
                mSingleton = new ModelManager();
            }
            return mSingleton;
        }

        public void AddModel(ModelType varType, BaseModel varModel)
        {
            // The indexer overwrites, so adding a second model of a type replaces the first.
            mModels[varType] = varModel;
        }

        public BaseModel GetModelByType(ModelType varType)
        {
            BaseModel tempModel;
            // Returns null for a type never added, because TryGetValue leaves the out value at its
            // default.
            mModels.TryGetValue(varType, out tempModel);
            return tempModel;
        }
    }
}
