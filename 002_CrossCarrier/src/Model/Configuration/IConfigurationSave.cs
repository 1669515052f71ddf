/*
 * Stores configuration values and reads them back: brand type, product code, feature list, user
 * type and the GE user flag. Each value has a paired save and get call, so whatever is saved is
 * what the matching get returns.
 */
using System.Collections.Generic;
using CrossCarrier.Enums;

namespace CrossCarrier.Model.Configuration
{
	public interface IConfigurationSave
	{
		void SaveBrandType(BrandType brandType);
		BrandType GetBrandType();
		void SaveProductCode(string productCode);
		string GetProductCode();
		void SaveFeatures(List<Feature> configurationFeatures);
		List<Feature> GetFeatures();
		void SaveUserType(UserType userType);
		UserType GetUserType();
		bool GetIsGEUser();
		void SaveIsGEUser(bool isGEUser);
	}
}
