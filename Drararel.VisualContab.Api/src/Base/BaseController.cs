/*
 * Generic CRUD endpoints that derived controllers inherit for one entity type, each action
 * delegating to the injected service. Create and Edit turn a failed service result into the
 * framework's invalid-model-state response by copying the service's errors into this controller's
 * ModelState. No class-level route exists, so each template resolves [controller] from the derived
 * class name.
 */
using Drararel.VisualContab.Services.Base;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace Drararel.VisualContab.Api.Controllers.Base
{
    /// <summary>
    /// Inherited by derived controllers, so every action here requires an authenticated user.
    /// </summary>
    [Authorize]
    public abstract class BaseController<T, I, DTO> : Controller
            where T : class
            where I : IBaseService<T, DTO>
    {
        protected readonly I serviceBase;

        protected BaseController(I serviceBase)
        {
            this.serviceBase = serviceBase;
        }

        /// <summary>
        /// For a derived ClienteController this becomes GET Cliente/Details; id has no route
        /// segment, so it comes from the query string.
        /// </summary>
        [HttpGet("[controller]/Details")]
        public virtual IActionResult Details(int id) => Ok(serviceBase.GetById(id));

        [HttpPost("[controller]")]
        public virtual IActionResult Create(T objeto, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
        {
            var retorno = serviceBase.Create(objeto);
            if (!retorno.Item1)
            {
                var error = serviceBase.GetErrors();
                // Keys and values are listed separately and paired by index, relying on both
                // enumerating in the same order; only the first message of each entry is copied.
                var keys = error.ModelState.Keys.ToList();
                var modelState = error.ModelState.Values.ToList();
                var i = 0;
                foreach (var item in modelState)
                {
                    var key = keys[i];
                    ModelState.AddModelError(key, item.Errors.FirstOrDefault().ErrorMessage);
                    i++;
                }
                return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(ControllerContext);
            }

            // Success returns the whole service result, not just the entity.
            return Ok(retorno);
        }

        [HttpPut("[controller]")]
        public IActionResult Edit(T objeto, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
        {
            var retorno = serviceBase.Update(objeto);
            if (!retorno.Item1)
            {
                var error = serviceBase.GetErrors();
                var keys = error.ModelState.Keys.ToList();
                var modelState = error.ModelState.Values.ToList();
                var i = 0;
                foreach (var item in modelState)
                {
                    var key = keys[i];
                    ModelState.AddModelError(key, item.Errors.FirstOrDefault().ErrorMessage);
                    i++;
                }
                return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(ControllerContext);
            }

            // Unlike Create, the 202 body echoes the submitted object rather than the service's
            // return value.
            return Accepted(Tuple.Create(true, objeto));
        }

        [HttpDelete("[controller]")]
        public IActionResult Delete(int id)
        {
            // The service result is ignored, so the response is 202 whenever the call does not
            // throw.
            serviceBase.Delete(id);
            return Accepted();
        }
    }
}
