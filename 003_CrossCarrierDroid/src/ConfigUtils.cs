/*
 * Adapts the configuration-saving interface to Android by forwarding every get and save call to
 * the static SharedPreferencesUtil helper, so the values persist in shared preferences rather than
 * in this object.
 */
using System.Collections.Generic;
using CrossCarrier.Enums;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Holds no state of its own, so every instance reads and writes the same stored brand, user
    /// type, product code, feature list and GE-user flag.
    /// </summary>
    public class ConfigUtils : IConfigurationSave
    {
        public BrandType GetBrandType()
        {
            return SharedPreferencesUtil.GetBrandType();
        }

        public void SaveBrandType(BrandType brandType)
        {
            SharedPreferencesUtil.SaveBrandType(brandType);
        }

        public UserType GetUserType()
        {
            return SharedPreferencesUtil.GetUserType();
        }

        public void SaveUserType(UserType userType)
        {
            SharedPreferencesUtil.SaveUserType(userType);
        }

        public string GetProductCode()
        {
            return SharedPreferencesUtil.GetProductCode();
        }

        public void SaveProductCode(string productCode)
        {
            SharedPreferencesUtil.SaveProductCode(productCode);
        }

        public List<Feature> GetFeatures()
        {
            return SharedPreferencesUtil.GetFeatures();
        }

        public void SaveFeatures(List<Feature> features)
        {
            SharedPreferencesUtil.SaveFeatures(features);
        }

        public bool GetIsGEUser()
        {
            return SharedPreferencesUtil.GetIsGeUser();
        }

        public void SaveIsGEUser(bool isGEUser)
        {
            SharedPreferencesUtil.SaveIsGeUser(isGEUser);
        }
    }
}
