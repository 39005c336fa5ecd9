using System;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Enums;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using OBROVIK.AccessDevice.DeviceController.SoapDeviceController.TorlelinValueObjectValidators;

namespace OBROVIK.AccessDevice.DeviceController.KmwsValueObjectValidators
{
    /// <summary>
    /// Представляет класс валидатора объекта настроек 
    /// свойств области конфигурации панели устройств
    /// </summary>
    internal class PanelConfigurationValidator : BaseValidator
    {
        /// <summary>
        /// Фабрика для получения свойств устройства
        /// </summary>
        private BaseDevicePropertyGetter _devicePropertyGetter;

        #region Methods

        /// <summary>
        /// Выполняет проверку объекта
        /// </summary>
        /// <param name="parameter">Проверяемый объект</param>
        /// <returns>Список имен свойств объекта для которых была выполнена корректировка</returns>
        public override List<int> Validate(object parameter)
        {
            // Only a set_panel_configurationRequest with a non-null panel_configuration is
            // examined. Any other input yields an empty list.
            List<int> skippedProperties = new List<int>();

            if (parameter is set_panel_configurationRequest && ((set_panel_configurationRequest) parameter).panel_configuration != null)
            {
                set_panel_configurationRequest objectWithParameters = parameter as set_panel_configurationRequest;
                ValidateFunctionKeySetting(objectWithParameters, skippedProperties);

            }

            return skippedProperties;
        }

        /// <summary>
        /// Выполняет инициализацию пораметров которые на может получить из настроек
        /// </summary>
        /// <param name="controller">Контроллер устройства</param>
        public void InitParameters(IDeviceController controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            _devicePropertyGetter = new BaseDevicePropertyGetter(controller);
        }

        /// <summary>
        /// Drops the fax function key when no fax board is installed. InitParameters must have run
        /// first so that the property getter exists.
        /// </summary>
        private void ValidateFunctionKeySetting(set_panel_configurationRequest request, ICollection<int> skippedProperties)
        {
            if (request == null)
            {
                return;
            }

            if (!_devicePropertyGetter.IsFaxBoardInstalled()
                    && request.panel_configuration != null
                    && request.panel_configuration.function_key_setting != null)
            {
                request.panel_configuration.function_key_setting.faxSpecified = false;
                skippedProperties.Add((int)DevicePropertyKm.FAXFunctionKey);
            }
        }
        #endregion
    }
}
