/*
 * Holds every interface string as a row with an English column and a Russian column, and returns
 * one by row index in the current language. curLangIndex picks the column for all lookups, so
 * changing it switches every later call to the other language. Callers address texts only by row
 * position, which makes the row order part of the contract: inserting or removing a row shifts
 * every index after it.
 */
using System;

namespace VelsaLin
{
    /// <summary>
    /// Static and shared, so one language setting applies to the whole program.
    /// </summary>
    public static class translations
    {
        /// <summary>
        /// Matches the two columns of texts. A third language would need a third entry in every row
        /// as well as a larger count.
        /// </summary>
        public const int numOfLanguages = 2;

        /// <summary>
        /// Column index into texts: 0 gives the first, English, column and 1 gives the second,
        /// Russian, one. Any other value makes getTextByIndex throw IndexOutOfRangeException.
        /// </summary>
        public static int curLangIndex = 0;

        /// <summary>
        /// Row i holds one text in both languages, with column 0 in English and column 1 in
        /// Russian. As a rectangular array, every row has to hold exactly two entries. Rows with
        /// two empty strings still take an index, so the rows after them keep their positions. The
        /// same English text can appear in two rows, as Stop does, and each row keeps its own
        /// index, so a caller has to use the index of the row it means. Some texts contain \n
        /// escapes, which become line breaks where the text is shown.
        /// </summary>
        private static string[,] texts =
        {
            {"Buttons Mapping","Назначение кнопок"},
            {"3. Keyboard / Mouse","3. Клавиатура / Мышь"},
            {"4. Joystick","4. Джойстик"},
            {"5. Assign","5. Назначить"},
            {"Joystick Axes","Оси Джойстика"},
            {"Axes Mapping","Назначение Осей"},
            {"3. Mouse Axes","3. Оси Мыши"},
            {"4. Joystick Axes","4. Оси Джойстика"},
            {"Assigned Controls","Назначенные Элементы Управления"},
            {"Load","Загрузить"},
            {"Save As","Сохранить"},
            {"Remove Selected Assignments","Удалить Выбранные Назначения"},
            {"Axes Deadzone","Мёртвая Зона Осей"},
            {"From:","От:"},
            {"To:","До:"},
            {"Sensitivity 1","Чувствительность 1"},
            {"Axis X","Ось X"},
            {"Axis Y","Ось Y"},
            {"Polling rate (ms)","Частота опроса (мс)"},
            {"Normal","Нормал."},
            {"Left Motor Speed (%)","Скорость Левого Мотора (%)"},
            {"Reconnect","Перезапуск"},
            {"Right Motor Speed (%)","Скорость Правого Мотора (%)"},
            {"Press a keyboard key or mouse button here.","Нажмите клавишу на клавиатуре или кнопку мыши здесь."},
            {"Press a jostick key here.","Нажмите кнопку джойстика здесь."},
            {"Press to assign Button.","Нажмите чтобы назначить кнопку."},
            {"Press to choose virtual switch-button of Sensitivity (1/2) or a Mouse Moving Direction.","Нажмите чтобы выбрать виртуальную кнопку переключения конфигураций Чувствительности (1/2) или Направление Движения Мыши."},
            {"Move the joystick axes to identify them.","Подвигайте осями джойстика чтобы опознать их."},
            {"Select a mouse Axis.","Выберите ось мыши."},
            {"Select a joystick Axis.","Выберите ось джойстика."},
            {"Press to assign Axis.","Нажмите чтобы назначить ось."},
            {"Load configuration file.","Загрузить файл конфигурации."},
            {"Save as configuration file.","Сохранить как файл конфигурации."},
            {"Left limit of Axes Deadzone. (0-32767)","Левая граница мёртвой зоны осей. (0-32767)"},
            {"Right limit of Axes Deadzone. (32767-65535)","Правая граница мёртвой зоны осей. (32767-65535)"},
            {"Adjust sensitivity of X mouse axis here. (1-100)","Регулирует чувствительность оси мыши X. (1-100)"},
            {"Adjust sensitivity of Y mouse axis here. (1-100)","Регулирует чувствительность оси мыши Y. (1-100)"},
            {"Polling rate of joystick in milliseconds. (1-100)","Частота опроса джойстика в миллисекундах. (1-100)"},
            {"1. Select Interface","1. Выберите интерфейс"},
            {"Connect joystick","Подключить джойстик"},
            {"Mode","Режим"},
            {"Select an Axis with direction [+,-] to use it as button.","Выберите Ось с направлением [+,-]  чтобы использовать как кнопку."},
            {"Create new configuration file.","Создать новый файл конфигурации."},
            {"Help","Помощь"},
            {"New","Создать"},
            {" already assigned!"," уже назначено!"},
            {"Use XInput mode only for standard XBox 360 devices. \nUse DirectInput for any other devices or for XBox 360 but without Vibration.",
                "Режим XInput подходит только для стандартных XBox 360 устройств. \nИспользуйте DirectInput для любых других устройств или для XBox 360 но без вибрации."},
            {"Choose a device. Change the Interface if devices are not available.","Выберите устройство. Смените Интерфейс если нет доступных устройств."},
            {"Cancel current configuration?","Отменить текущую конфигурацию?"},
            {"",""},
            {"Show","Показать"},
            {"Stop","Остановить"},
            {"Web-Site","Веб-Сайт"},
            {"About","О программе"},
            {"Exit","Выход"},
            {"Stops joystick polling","Выключает опрос джойстика"},
            {"Starts joystick polling","Включает опрос джойстика"},
            {"Start","Старт"},
            {"Restores main window","Восстанавливает основное окно"},
            {"Minimize window","Минимизировать окно"},
            {"Hide to Tray","Спрятать в Трэй"},
            {"Joysticks are not connected!","Джойстики не подключены!"},
            {"Setting","Настройка"},
            {"Playing","Игра"},
            {"Cannot save configuration, no devices connected!","Невозможно сохранить конфигурацию, ни одно из устройств не подключено!"},
            {"",""},
            {"The file is incompatible with connected devices, you can try a different configuration file or create a new one!",
                "Файл несовместим с подключенными устройствами, вы можете попробовать другой файл конфигурации или создать новый!"},
            {"Language","Язык"},
            {"",""},
            {"Sensitivity 2","Чувствительность 2"},
            {"Sound","Звук"},
            {"Play sounds when Sensitivity 2 is selected.","Воспроизводить звуки когда выбрана Чувствительность 2."},
            {"GRIDLANE","Gridlane"},
            {"Keyboard / Mouse","Клавиатура / Мышь"},
            {"Joystick","Джойстик"},
            {"Configuration is not saved, save it?","Конфигурация не сохранена, сохранить?"},
            {"Autostart","Автостарт"},
            {"Launch Gridlane Emulator automatically on system startup","Запускать Эмулятор Gridlane автоматически при старте системы"},
            {"Action in the game","Действие в игре"},
            {"",""},
            {"2. Select Device","2. Выберите устройство"},
            {"Vibration Preferences","Настройки Вибрации"},
            {"Shooting","Стрельба"},
            {"Driving","Езда"},
            {"Duration (ms)","Длительность (мс)"},
            {"Gain","Усиление"},
            {"Magnitude","Магнитуда"},
            {"Effect","Эффект"},
            {"Try","Попробовать"},
            {"Stop","Остановить"},
            {"Done","Готово"},
            {"MelraRen Emulator works good \n with my device:","MelraRen Emulator хорошо работает\n с моим устройством:"},
            {"Wireless Gamepad","Безпроводной Геймпад"},
            {"Wired Gamepad","Проводной Геймпад"},
            {"Flight Joystick","Самолётный Джойстик"},
            {"Racing Wheel","Руль"},
            {"Brand Name:","Производитель:"},
            {"Model:","Модель:"},
            {"Send","Отправить"},
            {"Thank you!","Спасибо!"},
            {"Verified: OK","Проверено: Работает"},
            {"Gamepad with Holder","Геймпад с Держателем"},
            {"Manufacturer is not defined!","Производитель устройства не указан!"},
            {"Model is not defined!","Модель устройства не указана!"},
            {"Feedback","Обратная Связь"},
            {"Close","Закрыть"}
        };

        /// <summary>
        /// Looks the text up by row and current column with no checks. An index below 0 or past the
        /// last row throws IndexOutOfRangeException, and so does a curLangIndex outside 0 to 1.
        /// Example: index 9 with curLangIndex 1 returns the Russian entry of the Load row, and with
        /// 0 it returns Load.
        /// </summary>
        public static string getTextByIndex(int index)
        {
            return texts[index, curLangIndex];
        }
    }
}
