/*
 * Fills a showcase with seed entries for one showcase type: models of other types are ignored,
 * otherwise _showcaseView calls back once per seed to fill a single view with name, price, click
 * handler, icon factory and level colour. _selectedShowcase tracks the marked view so at most one
 * is selected, whether set from the model's SelectedItem or by a click.
 */
using System.Threading.Tasks;
using Nornerio.CoreData.Prop;
using Components.Attributes;
using Prop.SeedShowcase;
using UnityEngine;
using ShowcaseView = Components.Prop.View.ShowcaseView;

namespace Components.Prop.View
{
    public class SeedShowcaseView : ModelingView<SeedShowcaseModel>
    {
        [SerializeField] private ShowcaseView                _showcaseView;
        [SerializeField] private PropAndRewardObjectConfig   _config;
        [SerializeField, AllowNone] private PropAppearanceLevelConfig _levelConfig;
        [SerializeField] private SeedShowcaseType            showcaseType;
        /// <summary>
        /// The view currently marked selected, or null before any selection.
        /// </summary>
        private ShowcaseSingleView                        _selectedShowcase;

        public override Task UpdateView(SeedShowcaseModel model)
        {
            if (model.SeedShowcaseType != showcaseType)
            {
                // Models for another showcase type complete at once without touching the views.
                return Task.CompletedTask;
            }
            
            //返回任务为下属展示框任务的合并
            return _showcaseView.UpdateView(model, (view, seed) =>
            {
                var (priceValue, priceType) = GetPriceDetail(seed.seedPrice, seed.seedPriceType);
                // Without a level config the colour config argument is left at its default value.
                var task = view.UpdateView(new ShowcaseSingleView.ShowcaseInfo
                {
                    showcaseName = seed.name,
                    price = priceValue,
                    priceType = priceType,
                    priceAppearance = seed.priceAppearance,
                    priceDescription = seed.priceDescription,
                }, () =>
                {
                    // A click reports the seed to the model first, then moves the selection mark
                    // to this view.
                    model.OnClickItem(seed);
                    UpdateSelectedShowcase(view);
                },
                    parent =>
                    {
                        // The icon is created under whatever parent the single view supplies.
                        var icon = _config.CreateProp(seed, parent);
                        return icon.transform;
                    }, _levelConfig != null
                        ? _levelConfig.GetColorConfig(seed.Appearance.Level, PropAppearanceLevelConfig.LevelConfigType.Store)
                        : default);
                // Matching the model's selected seed by reference marks the initial selection
                // while views are filled.
                if (seed == model.SelectedItem)
                {
                    UpdateSelectedShowcase(view);
                }
                return task;
            });
        }

        private void UpdateSelectedShowcase(ShowcaseSingleView view)
        {
            // Clears the old mark before setting the new one, keeping a single selected view;
            // passing null only clears.
            if (_selectedShowcase != null)
            {
                _selectedShowcase.SetSelected(false);
            }

            _selectedShowcase = view;
            if (_selectedShowcase != null)
            {
                _selectedShowcase.SetSelected(true);
            }
        }

        private (string priceValue, ShowcaseSingleView.PriceImageType priceType) GetPriceDetail(
            long seedPrice, SeedPriceType seedPriceType)
        {
            var priceType = ShowcaseSingleView.PriceImageType.None;
            string priceValue;
            // A price of 0 reads as free with no price image, whatever the price type.
            if (seedPrice == 0)
            {
                //免费
                priceValue = "免费";
            }
            else
            {
                // Money prices are in hundredths: 1999 shows as 19.99元 and 500 as 5元; other types
                // show the raw number.
                priceValue = seedPriceType == SeedPriceType.Money
                    ? $"{seedPrice / 100.0:0.##}元"
                    : seedPrice.ToString();
                // The cast maps SeedPriceType to PriceImageType by underlying value, so both enums
                // must keep matching values.
                priceType = (ShowcaseSingleView.PriceImageType) seedPriceType;
            }

            return (priceValue, priceType);
        }
    }
}
