using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using static TormeTo.ViewModel.PagingViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Shelf-label tags: reads and writes through the tag repository, and marks tags ToUpdate
    /// whenever what they show (product, price, template) changes.
    /// </summary>
    public class EslTagService : IEslTagService
    {
        private readonly IEslTagRepository repository;
        private readonly IUnitOfWork unitOfWork;

        public EslTagService(IEslTagRepository repository, IUnitOfWork unitOfWork)
        {
            this.repository = repository;
            this.unitOfWork = unitOfWork;
        }

        public void Save()
        {
            unitOfWork.Commit();
        }

        public EslTag GetOne(Expression<Func<EslTag, bool>> where)
        {
            return repository.Get(where);
        }

        public List<EslTagViewModel> GetMany(Expression<Func<EslTag, bool>> where)
        {
            return repository.GetMany(where).ToList().Select(ToViewModel).ToList();
        }

        public List<EslTag> GetTagListWhere(Expression<Func<EslTag, bool>> where)
        {
            return repository.GetMany(where).ToList();
        }

        public IEnumerable<EslTag> GetAllTagByIEnum()
        {
            return repository.GetAll();
        }

        public void Create(EslTag eslTag)
        {
            eslTag.CreatedDateTime = eslTag.CreatedDateTime ?? DateTime.UtcNow;
            repository.Add(eslTag);
            Save();
        }

        public void Update(EslTag eslTag)
        {
            repository.Update(eslTag);
            Save();
        }

        public void BulkUpdate(List<EslTag> tags)
        {
            repository.BulkUpdate(tags);
        }

        public void ClearTagProduct(string productId)
        {
            var tags = GetTagListWhere(w => w.ProductId.ToString().ToUpper() == productId.ToUpper());
            tags.ForEach(x => { x.ProductId = null; MarkToUpdate(x); });
            BulkUpdate(tags);
        }

        public void ClearTagStore(long branchid)
        {
            var tags = GetTagListWhere(w => w.BranchId == branchid);
            tags.ForEach(x => { x.BranchId = null; MarkToUpdate(x); });
            BulkUpdate(tags);
        }

        public void UpdateToDefaultPrice(Product updatedProduct)
        {
            var tags = GetTagListWhere(w => w.ProductId == updatedProduct.Id);
            tags.ForEach(x => { x.Price = updatedProduct.Price; MarkToUpdate(x); });
            BulkUpdate(tags);
        }

        public void SetUpdate(Expression<Func<EslTag, bool>> where)
        {
            var tags = GetTagListWhere(where);
            tags.ForEach(MarkToUpdate);
            BulkUpdate(tags);
        }

        public MethodResponse GetLabelList(GetLabelListFilter filter, long BranchId)
        {
            var response = new MethodResponse();
            try
            {
                IEnumerable<EslTag> tags = repository.GetMany(w => w.BranchId == BranchId).ToList();
                if (!filter.GeneralSearch.IsNullOrEmpty())
                {
                    var searchTerms = filter.GeneralSearch.Split(',').Where(w => !w.IsNullOrEmpty()).Select(x => x.ToLower()).ToList();
                    tags = tags.Where(s => searchTerms.Any(srch => (s.Serial ?? "").ToLower().Contains(srch) || (s.Product?.Name ?? "").ToLower().Contains(srch)));
                }
                // syncStatus: 1 synced, 2 waiting for an update; anything else lists all.
                if (filter.syncStatus == 1)
                    tags = tags.Where(w => !w.ToUpdate);
                else if (filter.syncStatus == 2)
                    tags = tags.Where(w => w.ToUpdate);
                if (filter.redirectFilter && !filter.redirectProductId.IsNullOrEmpty())
                    tags = tags.Where(w => w.ProductId.ToString().ToUpper() == filter.redirectProductId.ToUpper());

                var list = tags.ToList();
                var page = filter.ItemPerPage > 0 ? list.Skip(filter.Skip).Take(filter.ItemPerPage) : list;
                response.Data = new
                {
                    Paging = new Paging { PageNumber = filter.PageNumber, TotalResult = list.Count },
                    LabelList = page.Select(ToViewModel).ToList()
                };
                response.IsSuccess = true;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.Error = ex.GetExceptionDetails();
            }
            return response;
        }

        public MethodResponse UpdateEslTag(EslTagLabelViewModel tagToUpdate)
        {
            var response = new MethodResponse();
            try
            {
                var tag = repository.Get(w => w.Id == tagToUpdate.Id) ?? repository.Get(w => w.Serial == tagToUpdate.Serial);
                if (tag == null)
                {
                    response.IsSuccess = false;
                    response.Error = "Label not found";
                    return response;
                }
                tag.ProductId = tagToUpdate.ProductId;
                tag.ESLTemplateId = tagToUpdate.TemplateId;
                tag.Price = tagToUpdate.Price;
                MarkToUpdate(tag);
                Update(tag);
                response.Data = tag.Id;
                response.IsSuccess = true;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.Error = ex.GetExceptionDetails();
            }
            return response;
        }

        public MethodResponse DeleteEslTag(string eslTagId)
        {
            var response = new MethodResponse();
            try
            {
                var tag = repository.Get(w => w.Id.ToString().ToUpper() == eslTagId.ToUpper());
                if (tag == null)
                {
                    response.IsSuccess = false;
                    response.Error = "Label not found";
                    return response;
                }
                repository.Delete(tag);
                Save();
                response.IsSuccess = true;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.Error = ex.GetExceptionDetails();
            }
            return response;
        }

        public List<String> GetSelectorOptionListInJsonString(string fieldName)
        {
            var options = new List<String>();
            if (fieldName == "syncStatus")
            {
                options.Add(JsonConvert.SerializeObject(new { value = 1, text = "Synced" }));
                options.Add(JsonConvert.SerializeObject(new { value = 2, text = "Pending" }));
            }
            return options;
        }

        private static void MarkToUpdate(EslTag tag)
        {
            tag.ToUpdate = true;
            tag.TagFieldsLastUpdateDateTime = DateTime.UtcNow;
        }

        private static EslTagViewModel ToViewModel(EslTag s)
        {
            return new EslTagViewModel
            {
                Id = s.Id,
                Serial = s.Serial,
                Price = s.Price,
                Channel = s.Channel,
                TemplateId = s.ESLTemplateId ?? Guid.Empty,
                eSLTemplate = s.ESLTemplate == null ? null : new EslTemplateViewModel { Id = s.ESLTemplate.Id, Name = s.ESLTemplate.Name, TagSize = s.ESLTemplate.TagSize },
                BranchId = s.BranchId ?? 0,
                ProductId = s.ProductId ?? Guid.Empty,
                ProductCategoryId = s.Product?.ProductCategoryId,
                ProductCategoryName = s.Product?.ProductCategory?.Name,
                ProductName = s.Product?.Name,
                ToUpdate = s.ToUpdate,
                Updated = !s.ToUpdate,
                BatteryVoltage = s.BatteryVoltage,
                SignalStrength = s.SignalStrength,
                CounterSerial = s.CounterSerial
            };
        }
    }
}
