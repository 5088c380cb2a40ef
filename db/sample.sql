-- The least data the program needs to start: run after db/schema.sql on an empty database.
-- Log in as admin / admin.

INSERT INTO `employee` (`deleted`, `employee_name`, `password`, `employee_role`, `email`,
  `can_create_leads`, `can_make_payments`, `can_untick_payments`, `can_view_comm`, `can_view_order_info`, `can_view_profit`,
  `is_construction`, `is_over_ride`) VALUES
  ('no', 'admin', 'admin', 'Admin', 'admin@example.com', 1, 1, 1, 1, 1, 1, '0', '1'),
  ('no', 'Bob Builder', '', 'Builder', 'bob@example.com', 0, 0, 0, 0, 0, 0, '1', '0'),
  ('no', 'Sally Sales', '', 'Sales Rep', 'sally@example.com', 1, 0, 0, 1, 0, 0, '0', '0');

INSERT INTO `profit` (`deleted`, `commercial_rands_per_m2`, `residential_percent_zero`, `residential_percent_five`,
  `residential_percent_ten`, `residential_percent_fifteen`, `funds`, `construction`, `commercial_funds`,
  `commercial_construction`, `over_ride_percent_zero`, `over_ride_percent_five`, `over_ride_percent_ten`,
  `over_ride_percent_fifteen`, `over_ride_commercial`, `commercial_comm`, `comm_percent_zero`, `comm_percent_five`,
  `comm_percent_ten`, `comm_percent_fifteen`) VALUES
  ('no', 25, 30, 25, 20, 15, 5, 10, 5, 10, 3, 2.5, 2, 1.5, 2, 4, 8, 7, 6, 5);

INSERT INTO `glob` (`deleted`, `region`, `use_builder_schedule`, `franchise_name`, `location`, `file_locations`,
  `sub_directory`, `lead_type`, `admin_password`) VALUES
  ('no', 'JHB', 0, 'RaldeVik Paving', 'Johannesburg', 'Files/', 'Branding', 'FRANCHISEE', 'admin');

INSERT INTO `area` (`name`) VALUES ('North'), ('South');

INSERT INTO `suburb` (`name`, `area`, `code`) VALUES
  ('Randburg', 1, 2194), ('Sandton', 1, 2196), ('Rosettenville', 2, 2190), ('Mondeor', 2, 2091);

INSERT INTO `hear_about_us` (`deleted`, `name`) VALUES ('no', 'Referral'), ('no', 'Website'), ('no', 'Signboard');

INSERT INTO `stock_type` (`deleted`, `name`) VALUES ('no', 'Paving');

INSERT INTO `supplier` (`deleted`, `supplier_code`, `supplier_name`, `supplier_id`, `email`, `contact_name`) VALUES
  ('no', 'BRK', 'Brick Works', 2, 'orders@brickworks.example.com', 'Piet'),
  ('no', 'EXT01', 'Garden Extras', 3, 'orders@gardenextras.example.com', 'Thandi');

INSERT INTO `stock` (`deleted`, `supplier`, `stock_code`, `name`, `type`, `colour`, `size`, `stock_type`,
  `bricks_per_square_metre`, `price_per_1000_bricks`, `bricks_in_pallet`, `wastage`, `rands_labour`, `rands_brick`,
  `rands_cartage`, `commercial_rands_labour`, `commercial_rands_cartage`, `price_at_0`, `price_at_5`, `price_at_10`,
  `price_at_15`, `print_on_list`, `can_place_order`) VALUES
  ('no', 1, 'CB60C', 'Cobble 60mm Charcoal', 'Cobble', 'Charcoal', '60mm', 1, 50, 3200, 500, 5, 45, 160, 12, 40, 10, 320, 305, 290, 275, 1, 1),
  ('no', 1, 'CB60T', 'Cobble 60mm Terracotta', 'Cobble', 'Terracotta', '60mm', 1, 50, 3100, 500, 5, 45, 155, 12, 40, 10, 315, 300, 285, 270, 1, 1),
  ('no', 1, 'BV80G', 'Bevel 80mm Grey', 'Bevel', 'Grey', '80mm', 1, 40, 4000, 400, 5, 50, 160, 14, 45, 12, 335, 320, 305, 290, 1, 1);
