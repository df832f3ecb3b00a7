/*
 * Provides admin-only listing and saving of catalog products. List pages through products in Id
 * order, using the last Id seen as a cursor. Save validates the input, then creates a product with
 * its base locale or updates the changeable fields of an existing one. It refuses changes to Name,
 * Brand, Model and BaseMarketplace. Validate may rewrite input.Asin from the single locale row,
 * and Save relies on that before its ASIN clash check.
 */
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Veldetro.Core.Users;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Veldetro.Core.WebPages.Products
{
    public static class AmazonProducts
    {
        public static async Task<List<AmazonProduct>> List(IZContext context, string after, int limit)
        {
            await TuneEditorAccess.RequireAdmin(context);
            var query = DataModelLoader.SortAsc(ZContexts.QueryFor<AmazonProduct>(context), p => p.Id);
            // Cursor paging: only Ids that sort after the last one seen are returned, so an empty
            // after starts from the beginning.
            if (!string.IsNullOrEmpty(after)) query = DataModelLoader.Filter(query, p => string.Compare(p.Id, after) > 0);
            // The page size is clamped to 1–100, so 0 gives 1 and 500 gives 100.
            return await DataModelLoader.LoadDataModelsAsync(DataModelLoader.Limit(query, System.Math.Max(1, System.Math.Min(100, limit))), context);
        }

        public static async Task<AmazonProduct> Save(IZContext context, AmazonProductInput input)
        {
            await TuneEditorAccess.RequireAdmin(context);
            Validate(context, input);
            // Fetching Locales lets the base locale be found below without another query.
            var row = await DataModelLoader.LoadDataModelAsync(DataModelLoader.QueryForId<AmazonProduct>(context, input.Id).Fetch(p => p.Locales), context);
            if (row != null)
            {
                // These checks run before any change, so a mismatch leaves the stored row
                // untouched.
                if (row.Name != input.Name) throw new ParameterZException(context, "Name is immutable.");
                if (row.Brand != input.Brand) throw new ParameterZException(context, "Brand is immutable.");
                if (row.Model != input.Model) throw new ParameterZException(context, "Model is immutable.");
                if (row.BaseMarketplace != input.BaseMarketplace) throw new ParameterZException(context, "BaseMarketplace is immutable.");
            }
            // Another product holding this ASIN in the base marketplace is rejected with a
            // readable message before the unique index could fail on save.
            if (await DataModelLoader.LoadDataModelAsync(DataModelLoader.Filter(ZContexts.QueryFor<AmazonProductLocale>(context), p => p.Marketplace == input.BaseMarketplace && p.Asin == input.Asin && p.ProductId != input.Id), context) != null)
            {
                throw new ParameterZException(context, "That ASIN already belongs to another product in this marketplace.");
            }
            // Records whether this is an insert before row is replaced by a new object.
            var insert = row == null;
            // The fixed fields and CreatedAt are set only when the product is created.
            row ??= new AmazonProduct { Id = input.Id, Name = input.Name, Brand = input.Brand, Model = input.Model, BaseMarketplace = input.BaseMarketplace, CreatedAt = ZEnv.Now };
            row.Description = input.Description;
            row.SearchQuery = input.SearchQuery;
            row.Category = input.Category;
            row.FlagVal = input.FlagVal;
            row.UpdatedAt = ZEnv.Now;

            var locale = row.Locales.FirstOrDefault(p => p.Marketplace == input.BaseMarketplace);
            if (locale == null)
            {
                locale = new AmazonProductLocale { ProductId = row.Id, Marketplace = input.BaseMarketplace, Product = row };
                row.Locales.Add(locale);
                // For an existing product the new locale is added explicitly. For a new product it
                // rides in row.Locales, and the row itself is added further down.
                if (!insert) await context.Data.AddAsync(locale);
            }
            locale.Asin = input.Asin;
            // With no input row this becomes null, which removes any earlier per-marketplace
            // query.
            locale.SearchQuery = input.LocaleRows.FirstOrDefault()?.SearchQuery;
            if (insert) await context.Data.AddAsync(row);
            try
            {
                await context.Data.SaveAsync();
            }
            catch (System.Exception ex) when (insert && DataRepositoryBase.IsDuplicateKey(ex))
            {
                // Only an insert reaches here. If another request saved the same Id first, the
                // pending changes are dropped and the stored product is returned. If no stored
                // product is found, the original error is thrown again.
                context.Data.Rollback();
                var existing = await DataModelLoader.LoadDataModelAsync(DataModelLoader.QueryForId<AmazonProduct>(context, input.Id).Fetch(p => p.Locales), context);
                if (existing == null) throw;
                return existing;
            }
            return row;
        }

        public static void Validate(IZContext context, AmazonProductInput input)
        {
            // The Id must be hyphen-separated groups of lowercase letters and digits. "red-mug-2"
            // passes; "-mug", "Red" and "a--b" fail.
            if (input == null || !Regex.IsMatch(input.Id ?? "", @"\A[a-z0-9]+(?:-[a-z0-9]+)*\z") || (input.Id?.Length ?? 0) > 64)
            {
                throw new ParameterZException(context, "Id must be a lowercase slug of at most 64 characters.");
            }
            // Rejects a null list, more than one row, a null row, or a row for a marketplace other
            // than the base one.
            if (input.LocaleRows == null || input.LocaleRows.Count > 1
                || input.LocaleRows.Any(locale => locale == null || locale.Marketplace != input.BaseMarketplace))
            {
                throw new ParameterZException(context, "Phase A accepts only the base marketplace locale.");
            }
            if (input.LocaleRows.Count == 1)
            {
                var baseLocale = input.LocaleRows[0];
                if (!string.IsNullOrEmpty(input.Asin) && input.Asin != baseLocale.Asin)
                {
                    throw new ParameterZException(context, "Asin must match the base locale Asin.");
                }
                // This changes the caller's input: from here on input.Asin equals the row's ASIN.
                input.Asin = baseLocale.Asin;
                // A null SearchQuery means no override, while a blank one is rejected.
                if (baseLocale.SearchQuery != null && (string.IsNullOrWhiteSpace(baseLocale.SearchQuery) || baseLocale.SearchQuery.Length > 120))
                {
                    throw new ParameterZException(context, "Locale SearchQuery must contain at most 120 characters.");
                }
            }
            // This also runs when there is no locale row, so an ASIN is required either way.
            if (!Regex.IsMatch(input.Asin ?? "", @"\A[A-Z0-9]{10}\z")) throw new ParameterZException(context, "Asin must be ten uppercase letters or digits.");
            if (AmazonMarketplaces.Host(input.BaseMarketplace) == null) throw new ParameterZException(context, "BaseMarketplace must name an Amazon store.");
            if ((int)input.Category < 1 || (int)input.Category > 3) throw new ParameterZException(context, "Category must name a supported product category.");
            // Only the two lowest bits may be set; FlagVal 4 is rejected.
            if ((input.FlagVal & ~3u) != 0) throw new ParameterZException(context, "Unknown product flags.");
            // Setting bit 2 requires the Book category.
            if ((input.FlagVal & 2u) != 0 && input.Category != AmazonProductCategory.Book) throw new ParameterZException(context, "An own product is a book.");
            // All five fields must be non-blank and within the same lengths as their columns.
            foreach (var check in new[] { (Field: nameof(input.Name), Value: input.Name, Maximum: 120),
                (Field: nameof(input.Description), Value: input.Description, Maximum: 500), (Field: nameof(input.Brand), Value: input.Brand, Maximum: 64),
                (Field: nameof(input.Model), Value: input.Model, Maximum: 64), (Field: nameof(input.SearchQuery), Value: input.SearchQuery, Maximum: 120) })
            {
                if (string.IsNullOrWhiteSpace(check.Value) || check.Value.Length > check.Maximum)
                {
                    throw new ParameterZException(context, $"{check.Field} is required and at most {check.Maximum} characters.");
                }
            }
        }
    }
}
